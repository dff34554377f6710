using System;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Node name is a SortableName.
    /// </summary>
    public class NodeName : SortableName
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_nodeName">The unique identifier for mapping the node name.</param>
        public NodeName(String _nodeName) : base (_nodeName)
        {
        }
    }
}
