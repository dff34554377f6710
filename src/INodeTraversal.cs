using System.Collections.Generic;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Tree walk over normal node children only; scene XRef children are not visited.
    /// </summary>
    public class INodeTraversal : INodeTraversalBase
    {
        /// <summary>
        /// Create an enumerator used to traverse the children of a given inode.
        /// </summary>
        /// <param name="parent">The parent inode.</param>
        /// <returns>A child enumerator.</returns>
        unsafe protected override IEnumerator<TraversalNode> GetChildEnumerator(INode* parent)
        {
            // New up an instance of the INodeChildEnumerator class.
            return new INodeChildEnumerator(parent);
        }
    }
}
