using System;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Defines a traversal node that can provide the <see cref="INode"/> it represents.
    /// </summary>
    internal interface INodeReferenceTargetTraversalNode
    {
        /// <summary>
        /// Gets a pointer to the <see cref="INode"/> which this node represents.
        /// </summary>
        /// <returns>Pointer to the <see cref="INode"/> which this node represents.</returns>
        unsafe INode* GetDataNode();

        /// <summary>
        /// Gets the <see cref="Type"/> value for the node returned from 
        /// <see cref="GetDataNode"/>.
        /// </summary>
        /// <returns><see cref="Type"/> value for the returned node.</returns>
        Type GetDataNodeType();
    }
}
