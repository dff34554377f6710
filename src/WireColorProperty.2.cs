using System.Text;
using System.Drawing;
using System.ComponentModel;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// Defines the property used for the wire section of the properties window.
	/// </summary>
	public class WireColorProperty : INodePropertyDescriptor<System.Drawing.Color>
	{
		/// <summary>
		/// Creates the WireColorProperty to add to the node.
		/// </summary>
		/// <returns>The created WireColorProperty.</returns>
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// The undo decorator is inside the redraw decorator, so the viewports refresh after
			// the colour change is recorded.
			return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(
				new WireColorProperty()));
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <returns>Name of this property.</returns>
		public static string GetName()
		{
			// The internal name is "Color", which is generic; it must stay unique among the
			// properties of one grid.
			return "Color";
		}

		protected WireColorProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("WireColorProperty")) { }
	}
}
