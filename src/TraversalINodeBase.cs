using MaxExplorerBindings;

namespace SceneExplorer
{  
    /// <summary>
    /// Builds an INode traversal node from a raw scene node pointer.
    /// </summary>
    unsafe delegate INodeTraversalNodeBase TraversalNodeBuilder(INode* node);   
}
