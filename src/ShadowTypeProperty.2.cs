using System;
using System.Text;
using System.ComponentModel;
using MaxExplorerBindings;
using System.IO;

namespace SceneExplorer
{
	/// <summary>
	/// Defines the property used for the Shadow Type section of the properties window.
	/// </summary>
	public class ShadowTypeProperty : INodePropertyDescriptor<ManagedShadowType>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// Changing the shadow type is undoable and redraws the views, matching the other light
			// properties.
			return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(
				new ShadowTypeProperty()));
		}

		public static string GetName()
		{
			// This is the internal key; the visible label uses the resource key
			// ShadowTypeProperty.
			return "Shadow Type";
		}

		protected ShadowTypeProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ShadowTypeProperty")) { }
	}
}
