using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// An editable container flag whose changes redraw the views but are not put on the undo stack.
	/// </summary>
	public class ContainerLoadedProperty : INodePropertyDescriptor<System.Boolean>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			return new MaxExplorerBindings.RedrawPropertyDecorator(new ContainerLoadedProperty());
		}

		public static string GetName()
		{
			// This is the internal key; the visible label is looked up under the resource key
			// ContainerLoaded.
			return "Container Loaded";
		}

		private ContainerLoadedProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerLoaded")) {}
	}
}
