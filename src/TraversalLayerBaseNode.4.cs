using System.Runtime.InteropServices;
using System.Collections.Generic;
using ManagedServices;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Represent a layer object in the TreeViewModel.
    /// </summary>
    public partial class TraversalLayerBaseNode : ReferenceTargetTraversalNode, ITraversalILayer
    {
        /// <summary>
        /// Two layer nodes are equal when their full layer paths match, so a cloned node or a
        /// rebuilt tree entry compares equal to the original.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object other)
        {
            TraversalLayerBaseNode otherTraversalLayer = other as TraversalLayerBaseNode;
            if (null != otherTraversalLayer)
            {
                return this.CompareObject.Equals(otherTraversalLayer.CompareObject);
            }

            return false;
        }

        /// <summary>
        /// Hashes the same comparer used by Equals, so equal nodes always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.CompareObject.GetHashCode();
        }

        public unsafe virtual TraversalLayerBaseNode Clone()
        {
            return new TraversalLayerBaseNode((ReferenceTarget*)this.GetTarget());
        }

        public List<TraversalNode> CustomizedChildren
        {
            get { return this.mCustomizedChildren; }
        }

        /// <summary>
        /// Drop references to be used when the traversal is being destroyed.
        /// </summary>
        public override void DropReferences()
        {
            // The list is cleared and then dropped so children held by it are released before the
            // base drops its own references.
            var customizedChildren = this.mCustomizedChildren;

            if (null != customizedChildren)
            {
                customizedChildren.Clear();
            }

            this.mCustomizedChildren = null;

            base.DropReferences();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsNameReadonly()
        {
            return false;
        }

        public unsafe virtual ILayer* GetILayer()
        {
            return (ILayer*)this.GetTarget();
        }

        internal unsafe LayerNodeComparer CompareObject
        {
            get
            {
                // Built once on first use and cached; the path assumes the node's parent chain
                // does not change afterwards.
                if (null == this.mComparer)
                {
                    this.mComparer = new LayerNodeComparer();

                    TraversalLayerBaseNode layerParent = this;
                    // Pushes this layer first, then each ancestor up to the first parent that is
                    // not a layer node, so the path runs from leaf to root.
                    do
                    {
                        this.mComparer.Push(layerParent.GetILayer());

                        layerParent = layerParent.ParentNode as TraversalLayerBaseNode;
                    } while (null != layerParent);
                }

                return this.mComparer;
            }
        }
    }
}
