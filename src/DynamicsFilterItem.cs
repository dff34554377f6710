/*
 * Filter that matches traversal nodes whose scene node has a rigid body modifier with dynamics
 * switched on. Nodes with no data node, or with no modifier, do not match.
 */
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    public class DynamicsFilterItem : FilterItem
    {
        public DynamicsFilterItem()
        {
        }

        /// <summary>
        /// Matches the nodes whose dynamics modifier is enabled.
        /// </summary>
        public override unsafe bool IsMatch(TraversalNode node)
        {
            INode* dataNode = ExplorerSelection.GetDataNode(node);
            return null != dataNode && DynamicsUtilities.IsDynamicsModifierEnabled(IPhysXHelper.GetRigidBodyModifier(dataNode));
        }
    }
}
