using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using System.IO;
using MaxExplorerBindings;

namespace SceneExplorer
{
	public class LightOnProperty : INodePropertyDescriptor<System.Boolean>
	{
		/// <summary>
		/// Light toggles are undoable and redraw the views so that the lighting change shows at
		/// once.
		/// </summary>
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(
				new LightOnProperty()));
		}

		public static string GetName()
		{
			// This is the internal key; the visible label uses the resource key LightOnProperty.
			return "Light On";
		}

		protected LightOnProperty() : base(GetName(), SceneExplorerResources.GetResourceManager().GetString("LightOnProperty")) { }
	}
}
