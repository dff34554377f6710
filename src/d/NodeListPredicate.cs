using System;

namespace d
{
	/// <summary>
	/// Predicate used to filter nodes contained in a lisitng.
	/// </summary>
	class NodeListPredicate
	{
		/// <summary>
		/// Unmanaged node table, held without copying or ownership.
		/// </summary>
		unsafe INodeTab* mNodeList = null;
		public unsafe NodeListPredicate(INodeTab* nodeList)
		{
			mNodeList = nodeList;
		}
	}
}
