using System.Collections.Generic;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Base for scene tree walks; subclasses choose which children of a node are visited.
    /// </summary>
    public abstract class INodeTraversalBase : Traversal
    {
        /// <summary>
        /// Create an enumerator used to traverse the children of a given inode.
        /// </summary>
        /// <param name="parent">The parent inode.</param>
        /// <returns>A child enumerator.</returns>
        unsafe protected abstract IEnumerator<TraversalNode> GetChildEnumerator(INode* parent);

        /// <summary>
        /// The tree starts at the scene's root node.
        /// </summary>
        protected unsafe override TraversalNode GetRootNode()
        {
            return new INodeTraversalNode(ManagedServices.Scene.Current.Root.Native);
        }

        /// <summary>
        /// Fills the parent's children from its child enumerator; a node whose scene node is gone
        /// has none.
        /// </summary>
        public unsafe override void UpdateChildList(TraversalNode parent)
        {
            parent.Children.Clear();
            INode* node = ((INodeTraversalNode)parent).GetDataNode();
            if (null != node)
            {
                IEnumerator<TraversalNode> children = GetChildEnumerator(node);
                while (children.MoveNext())
                    parent.Children.Add(children.Current);
            }
        }
    }
}
