using System;
using System.ComponentModel;

namespace SceneExplorer
{
	/// <summary>
	/// Provides a descriptor for the shadow type member.
	/// </summary>
	public class ShadowTypeProperty : INodePropertyDescriptor<ManagedShadowType>
	{
		/// <summary>
		/// Property descriptor instance factory method.
		/// </summary>
		/// <returns>Created property descriptor instance.</returns>
		public static PropertyDescriptor Create()
		{
			// Wrapped the same way as the wire colour: undo is recorded inside, redraw happens
			// outside.
			PropertyDescriptor pd =
					new RedrawPropertyDecorator(
						UndoablePropertyDecorator.Create(new ShadowTypeProperty()));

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
			string nameStr = "Shadow Type";

			return nameStr;
		}

		/// <summary>
		/// (Internal Use Only) Default constructor.
		/// </summary>
		protected ShadowTypeProperty() :
				base(ShadowTypeProperty.GetName(),
					global::SceneExplorer.Properties.SceneExplorerResources.ShadowTypeProperty)
		{
		}

		/// <summary>
		/// Reads the shadow type of the node's light; null when the node is no light.
		/// </summary>
		protected unsafe override object DoINodeGetValue(INode* node)
		{
			return node->Record.ReadLight(light => (ManagedShadowType)light.ShadowType);
		}

		/// <summary>
		/// Sets the shadow type of the node's light; a node that is no light is left as it is.
		/// </summary>
		protected unsafe override void DoINodeSetValue(INode* node, ManagedShadowType value)
		{
			node->Record.ChangeLight(light => light.ShadowType = (int)value);
		}
	}
}
