namespace d
{
    class NodeListPredicate
    {
        /// <summary>
        /// Holds the caller's pointer as given; this class does not copy or free the node list.
        /// </summary>
        unsafe INodeTab* mNodeList;

        public unsafe NodeListPredicate(INodeTab* nodeList)
        {
            mNodeList = nodeList;
        }

    }
}
