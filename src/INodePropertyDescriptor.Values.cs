using System.Windows.Forms;
using ExplorerFramework;

namespace SceneExplorer 
{
	/// <summary>
	/// Base property descriptor for INodes.
	/// </summary>
	public abstract partial class INodePropertyDescriptor<PropertyType_> : GenericPropertyDescriptor<INodeTraversalNode, PropertyType_>
	{
		/// <summary>
		/// Gets the value of the property from the specific scene element.
		/// </summary>
		/// <param name="component">The tree node for which to aquire the property.</param>
		/// <returns>Property value, null if the property is not valid.</returns>
		protected override unsafe object DoGetValue(INodeTraversalNode component)
		{
			// The data node can be null, for example when the wrapped target is gone.
			INode* node = component.GetDataNode();

			// Derived getters never see a null node, so they need no null check of their own.
			if(null != node)
			{
				return DoINodeGetValue(node);
			}

			// Null tells the grid that this property has no valid value for this item.
			return null;
		}

		/// <summary>
		/// Sets the value of the property on the specific scene element.
		/// </summary>
		/// <param name="component">The node whose property value to set.</param>
		/// <param name="value">The new value for the property.</param>
		protected override unsafe void DoSetValue(INodeTraversalNode component, PropertyType_ value)
		{
			// Setting on an item without a data node is silently ignored, so no undo step or
			// redraw has anything to act on.
			INode* node = component.GetDataNode();

			if(null != node)
			{
				BeginSettingsSet(node);
				DoINodeSetValue(node, value);
				EndSettingsSet();
			}
		}

	}
}
