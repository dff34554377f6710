using ExplorerFramework;

namespace SceneExplorer
{
    public class NonFrozenNodePredicate
    {
    }

    public class NonHiddenNodePredicate
    {
    }
}

namespace SceneExplorer
{
    internal class NodeListPredicate
    {
        /// <summary>
        /// Only the pointer is stored, so the caller must keep the node table alive for as long as
        /// this object is used.
        /// </summary>
        public unsafe NodeListPredicate(INodeTab* nodeList)
        {
            mNodeList = nodeList;
        }

        private unsafe INodeTab* mNodeList;
    }
}
