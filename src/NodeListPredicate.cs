namespace SceneExplorer
{
	unsafe class NodeListPredicate
	{
		/// <summary>
		/// Keeps the pointer to the caller's node table without copying it, so the table must
		/// outlive this predicate.
		/// </summary>
		public NodeListPredicate(INodeTab* nodeList)
		{
			mNodeList = nodeList;
		}

		/// <summary>
		/// Returns true if the traversal node is in mNodeList, otherwise false.
		/// </summary>
		public bool IsInList(ExplorerFramework.TraversalNode traversalNode)
		{
			INode* dataNode;
			INodeTraversalNode iNodeTraversalNode;

			// The cast throws InvalidCastException for a traversal node that does not wrap an
			// INode.
			iNodeTraversalNode = (INodeTraversalNode)traversalNode;
			dataNode = iNodeTraversalNode.GetDataNode();

			// A node with no data node is never treated as a member of the list.
			if (null != dataNode)
			{
				// The array of nodes is in increasing value per...
				// ...element so start at the top and count down.
				for (int i = mNodeList->Count - 1; 0 <= i; --i)
				{
					// Membership is by pointer identity, so an equal but distinct node does not
					// match.
					if (dataNode == (INode*)mNodeList->get_Item(i).ToPointer())
					{
						return true;
					}
				}
			}

			// Reached for a null data node, an empty table, or no matching entry.
			return false;
		}

		unsafe private INodeTab* mNodeList;
	}
}
