using ExplorerFramework;
using System.Runtime.InteropServices;
using SceneExplorer;

namespace SceneExplorer.Commands
{
    /// <summary>
    /// Represents a predicate over nodes: true for the nodes contained in
    /// a given node list.
    /// </summary>
    unsafe class NodeListPredicate
    {
        /// <summary>
        /// Constructor just around the node list.
        /// </summary>
        /// <param name="nodeList"></param>
        public NodeListPredicate(INodeTab* nodeList)
        {
            // Keeps the pointer, not a copy; the list must outlive this predicate.
            mNodeList = nodeList;
        }
        /// <summary>
        /// Returns true if the node passed in is in the node list.
        /// </summary>
        /// <param name="traversalNode"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsInList(TraversalNode traversalNode)
        {
            INodeTraversalNode sceneNode = (INodeTraversalNode)traversalNode;

            // A null pointer means the node is gone, and such a node is never reported as in the
            // list.
            INode* inputNode = sceneNode.GetDataNode();

            if (null != inputNode)
                for (int i = mNodeList->Count - 1; 0 <= i; i--)
                {
                    // Matches on pointer identity, not on name, and scans from the end to the
                    // start.
                    if (inputNode == (*mNodeList)[i])
                        return true;
                }

            return false;
        }
        #region Data
        INodeTab* mNodeList;
        #endregion
    }
}
