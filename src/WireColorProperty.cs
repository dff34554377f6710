using System.ComponentModel;
using System.Drawing;

namespace SceneExplorer
{
	/// <summary>
	/// Provides a descriptor for the wire color 'INode' member.
	/// </summary>
	public class WireColorProperty : INodePropertyDescriptor<Color>
	{
		/// <summary>
		/// Property descriptor instance factory method.
		/// </summary>
		/// <returns>Created property descriptor instance.</returns>
		public static PropertyDescriptor Create()
		{
			// The undo decorator wraps the descriptor directly and the redraw decorator sits
			// outside it, so a colour edit is recorded for undo and then triggers a viewport
			// redraw.
			PropertyDescriptor pd =
					new MaxExplorerBindings.RedrawPropertyDecorator(
						new MaxExplorerBindings.UndoablePropertyDecorator(new WireColorProperty()));

			return pd;
		}

		/// <summary>
		/// Property name.
		/// </summary>
		/// <returns>The name of this property.</returns>
		public static string GetName()
		{
			// This name is passed to the base constructor and identifies the column; the display
			// text comes from the resources table.
			string nameStr = "Color";

			return nameStr;
		}

		/// <summary>
		/// (Internal Use Only) Default constructor.
		/// </summary>
		protected WireColorProperty() : base(WireColorProperty.GetName(), global::SceneExplorer.Properties.SceneExplorerResources.WireColorProperty)
		{
		}
	}
}
