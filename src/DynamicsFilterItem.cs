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
            INodeTraversalNode sceneNode = node as INodeTraversalNode;
            INode* dataNode = (null == sceneNode) ? null : sceneNode.GetDataNode();
            return null != dataNode && DynamicsUtilities.IsDynamicsModifierEnabled(IPhysXHelper.GetRigidBodyModifier(dataNode));
        }
    }
}
