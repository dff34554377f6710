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
    }
}
