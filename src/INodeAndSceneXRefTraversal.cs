using System.Collections.Generic;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Tree walk that descends into scene XRef children as well as normal ones.
    /// </summary>
    public class INodeAndSceneXRefTraversal : INodeTraversalBase
    {
        /// <summary>
        /// Create an enumerator used to traverse the children of a given inode.
        /// </summary>
        /// <param name="parent">The parent inode.</param>
        /// <returns>A child enumerator.</returns>
        unsafe protected override IEnumerator<TraversalNode> GetChildEnumerator(INode* parent)
        {
            // New up an instance of the INodeAndSceneXRefEnumerator class.
            return new INodeAndSceneXRefEnumerator(parent);
        }
    }
}
