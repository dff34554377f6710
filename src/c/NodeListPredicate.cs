/*
 * Wraps an unmanaged INodeTab pointer that is stored once at construction.
 */
namespace c
{
	internal class NodeListPredicate
	{
		private unsafe INodeTab* mNodeList;

		/// <summary>
		/// Keeps the pointer as given, without a null check.
		/// </summary>
		public unsafe NodeListPredicate(INodeTab* nodeList)
		{
			this.mNodeList = nodeList;
		}
	}
}
