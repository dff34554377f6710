using MaxExplorerBindings;
using ManagedServices;


namespace SceneExplorer
{
	/// <summary>
	/// Holds a list of scene objects for filtering.
	/// </summary>
	internal class NodeListPredicate
	{
		public unsafe NodeListPredicate(INodeTab* nodeList)
		{
			this.mNodeList = nodeList;
		}

		private unsafe INodeTab* mNodeList;
	}
}
