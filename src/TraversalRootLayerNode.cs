/*
 * Root traversal node with no scene node behind it, shown under a resource name; a missing
 * resource gives an empty name instead of null.
 */
using System.Resources;
using ExplorerFramework;

namespace SceneExplorer
{
    public class TraversalRootLayerNode : TraversalBaseNode
    {
        public unsafe TraversalRootLayerNode()
            : base((INode*)null)
        {
            mCustomizedName = Name();
        }

        private static string Name()
        {
            string value = SceneExplorerResources.GetString("TraversalRootLayerNode");

            return (null != value) ? value : string.Empty;
        }
    }
}
