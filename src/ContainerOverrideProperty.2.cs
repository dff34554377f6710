using System;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// Unlike the other container flags, edits here can be undone as well as redrawn.
	/// </summary>
	public class ContainerOverrideProperty : INodePropertyDescriptor<System.Boolean>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// The undo decorator sits inside the redraw decorator, so the redraw wraps the
			// recorded change.
			return new MaxExplorerBindings.RedrawPropertyDecorator(
				UndoablePropertyDecorator.Create(
					new ContainerOverrideProperty()));
		}

		public static string GetName()
		{
			return "Container Override";
		}

		private ContainerOverrideProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerOverride")) { }
	}
}
