/*
 * Defines a delegate type that turns a scene INode pointer into an INodeTraversalNode.
 */
using MaxExplorerBindings;

namespace SceneExplorer
{  
    /// <summary>
    /// Invoking it needs an unsafe context because it takes a raw pointer.
    /// </summary>
    unsafe delegate INodeTraversalNode TraversalNodeBuilder(INode* node);   
}
