using System;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Defines a base implementation of a TraversalNode wrapping an INode
    /// </summary>
    public partial class INodeTraversalNode : MaxExplorerBindings.ReferenceTargetTraversalNode, IDataNodeProvider
    {
    }
}
