using System.Collections.Generic;
using System.Linq;

namespace SceneExplorer
{
    /// <summary>
    /// The nodes put on the explorer clipboard, cut (moved on paste) or copied (cloned on paste).
    /// </summary>
    internal class ExplorerNodesClipData
    {
        public ExplorerNodesClipData(IEnumerable<INodeTraversalNode> nodes, bool isCopy)
        {
            mNodes = nodes.ToList();
            mIsCopy = isCopy;
        }

        public IList<INodeTraversalNode> Nodes
        {
            get { return mNodes; }
        }

        public bool IsCopy
        {
            get { return mIsCopy; }
        }

        private readonly List<INodeTraversalNode> mNodes;
        private readonly bool mIsCopy;
    }
}
