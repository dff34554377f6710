namespace SceneExplorer
{
    /// <summary>
    /// A traversal node over a scene node that does not follow the node's notifications.
    /// </summary>
    public class UntrackedINodeTraversalNode : INodeTraversalNode
    {
        protected unsafe UntrackedINodeTraversalNode(INode* node)
            : base(node)
        {
        }

        /// <summary>
        /// Builds an untracked node for a scene node.
        /// </summary>
        public static unsafe INodeTraversalNode Create(INode* node)
        {
            return new UntrackedINodeTraversalNode(node);
        }

        /// <summary>
        /// Untracked: the node's notifications are not followed.
        /// </summary>
        public override void OnReferenceMessage(uint message)
        {
        }
    }
}
