using System;
using System.Collections.Generic;
using ExplorerFramework;
using System.Collections;
using System.Linq;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Builds the layer view: the root lists top-level layers, and each layer node lists its child
    /// layers and then its scene nodes.
    /// </summary>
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
                // Children are rebuilt from scratch on every update, so repeated updates never
                // duplicate entries.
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

                    AppendArray(pNode.Children, pNode.CustomizedChildren);
                }
                // Add all child layers within a layer
                else if (typeof(TraversalLayerBaseNode) == parent.GetType())
                {
                    TraversalLayerBaseNode pLayer = parent as TraversalLayerBaseNode;
                    if (null != pLayer)
                    {
                        // An empty list leaves Children empty because of the Clear above.
                        if (0 < pLayer.CustomizedChildren.Count)
                        {
                            AppendArray(pLayer.Children, pLayer.CustomizedChildren);
                        }
                    }
                }
            }
        }

        protected override ExplorerFramework.TraversalNode GetRootNode()
        {
            return new TraversalRootLayerNode();
        }

        /// <summary>
        /// Adds the root layers under the root node; each layer node holds its child layers and
        /// then its scene nodes, all the way down.
        /// </summary>
        private void RecursivelyAddNodes(TraversalRootLayerNode root)
        {
            // Only top-level layers are taken here; nested layers come through CreateLayerNode's
            // recursion.
            foreach (SceneLayer layer in Scene.Current.Layers.Where(l => null == l.Parent))
            {
                root.Children.Add(CreateLayerNode(layer));
            }
        }

        private unsafe TraversalLayerBaseNode CreateLayerNode(SceneLayer layer)
        {
            // Child layers are added before scene nodes, so layers list first. Everything goes
            // into CustomizedChildren and is copied into Children only when this node is updated.
            // Recursion depth equals the layer nesting depth.
            TraversalLayerBaseNode node = new TraversalLayerBaseNode((ReferenceTarget*)layer.Native);
            foreach (SceneLayer child in layer.ChildLayers)
            {
                node.CustomizedChildren.Add(CreateLayerNode(child));
            }
            foreach (SceneNode sceneNode in layer.Nodes)
            {
                node.CustomizedChildren.Add(new TraversalINodeNode(sceneNode.Native));
            }
            return node;
        }

        /// <summary>
        /// Appends in source order and never clears the destination.
        /// </summary>
        internal static void AppendArray(IList<TraversalNode> destinationArray, IEnumerable<TraversalNode> sourceArray)
        {
            foreach(TraversalNode r in sourceArray)
            {
                destinationArray.Add(r);
            }
        }
    }
}
