using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Child enumerator that also yields scene XRef children, so count and index must both use the
    /// same combined list.
    /// </summary>
    unsafe class INodeAndSceneXRefEnumerator : INodeChildEnumerator
    {
        public INodeAndSceneXRefEnumerator(INode* parent)
            : base(parent)
        {
        }

        public INodeAndSceneXRefEnumerator(INode* parent, TraversalNodeBuilder builder)
            : base(parent, builder)
        {
        }

        /// <summary>
        /// Get the child count.
        /// </summary>
        /// <returns>The child count.</returns>
        protected override int GetChildCount()
        {
            // Must agree with GetChildNode: every index from 0 to count minus one has to resolve.
            return INodeUtilities.GetNodeAndSceneXRefChildCount(GetParentNode());
        }

        /// <summary>
        /// Get the child node at the given index.
        /// </summary>
        /// <param name="index">The index of the child node.</param>
        /// <returns>Child node at the given index.</returns>
        protected override INode* GetChildNode(int index)
        {
            // Index runs over normal children and scene XRef children as one sequence.
            return INodeUtilities.GetNodeAndSceneXRefChild(GetParentNode(), index);
        }
    }
}
