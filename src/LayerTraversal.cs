using System;
using System.Collections.Generic;
using ExplorerFramework;
using System.Collections;

namespace SceneExplorer
{
    public class LayerTraversal : ExplorerFramework.Traversal
    {
        public LayerTraversal()
        {
        }

        /// <summary>
        /// Method used to update traversal nodes when needed...
        /// </summary>
        /// <param name="parent">Parent node, that is being updated</param>
        public override void UpdateChildList(ExplorerFramework.TraversalNode parent)
        {
            if (null != parent)
            {
                parent.Children.Clear();
                parent.GetHashCode();

                // The Layer root node -- add all the root layers, for LayerMode
                if (typeof(TraversalRootLayerNode) == parent.GetType())
                {
                    RecursivelyAddNodes((TraversalRootLayerNode)parent);
                }
                // Add any layers within a scene node
                else if (typeof(TraversalSceneNode) == parent.GetType())
                {
                    TraversalSceneNode pNode = (TraversalSceneNode)parent;

                    AppendArray(pNode.Children as IList<TraversalNode>, pNode.CustomizedChildren as IEnumerable<TraversalNode>);
                }
                // Add all child layers within a layer
                else if (typeof(TraversalLayerBaseNode) == parent.GetType())
                {
                    TraversalLayerBaseNode pLayer = parent as TraversalLayerBaseNode;
                    if (null != pLayer)
                    {
                        if (0 < pLayer.CustomizedChildren.Count)
                        {
                            AppendArray(pLayer.Children as IList<TraversalNode>, pLayer.CustomizedChildren as IEnumerable<TraversalNode>);
                        }
                    }
                }
            }
        }

        protected override ExplorerFramework.TraversalNode GetRootNode()
        {
            return new TraversalRootLayerNode();
        }

        internal static void AppendArray(IList<TraversalNode> destinationArray, IEnumerable<TraversalNode> sourceArray)
        {
            foreach(TraversalNode r in sourceArray)
            {
                destinationArray.Add(r);
            }
        }
    }
}
