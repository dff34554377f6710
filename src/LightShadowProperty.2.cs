using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using System.IO;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// Defines a property for controlling shadows.
	/// </summary>
	public class LightShadowProperty : INodePropertyDescriptor<System.Boolean>
	{
		/// <summary>
		/// A shadow toggle is undoable and redraws the views, because shadows change what the
		/// viewports show.
		/// </summary>
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(
				new LightShadowProperty()));
		}

		public static string GetName()
		{
			// This is the internal key; the visible label uses the resource key ShadowOnProperty.
			return "Shadow On";
		}

		protected LightShadowProperty() : base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ShadowOnProperty")) { }
	}
}
