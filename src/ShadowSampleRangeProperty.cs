using System;
using System.ComponentModel;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// Provides an property descriptor used to expose 'INode' shadow
	/// sample-range property.
	/// </summary>
	public class ShadowSampleRangeProperty : INodePropertyDescriptor<float>, IBounded
	{
		/// <summary>
		/// Property descriptor instance factory method.
		/// </summary>
		/// <returns>Created property descriptor instance.</returns>
		public static PropertyDescriptor Create()
		{
			// Unlike the other editable columns, this one uses a hold-accept decorator and no
			// redraw decorator, which suits a bounded numeric value adjusted continuously.
			PropertyDescriptor pd =
					new HoldAcceptPropertyDecorator(
						new ShadowSampleRangeProperty());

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
			string nameStr = "Shadow Sample Range";

			return nameStr;
		}

		/// <summary>
		/// (Internal Use Only) Default constructor.
		/// </summary>
		protected ShadowSampleRangeProperty() :
			base(ShadowSampleRangeProperty.GetName(),
						global::SceneExplorer.Properties.SceneExplorerResources.ShadowSampleRangeProperty)
		{
		}

		/// <summary>
		/// Reads the shadow sample range of the node's light; null when the node is no light.
		/// </summary>
		protected unsafe override object DoINodeGetValue(INode* node)
		{
			return node->Record.ReadLight(light => light.SampleRange);
		}

		/// <summary>
		/// Sets the shadow sample range of the node's light; a node that is no light is left as it is.
		/// </summary>
		protected unsafe override void DoINodeSetValue(INode* node, float value)
		{
			node->Record.ChangeLight(light => light.SampleRange = value);
		}
	}
}
