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
					new RedrawPropertyDecorator(
						UndoablePropertyDecorator.Create(new WireColorProperty()));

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

		/// <summary>
		/// Reads the wire colour of the node.
		/// </summary>
		protected unsafe override object DoINodeGetValue(INode* node)
		{
			return node->Record.WireColor;
		}

		/// <summary>
		/// Sets the wire colour of the node.
		/// </summary>
		protected unsafe override void DoINodeSetValue(INode* node, Color value)
		{
			node->Record.WireColor = value;
		}
	}
}
