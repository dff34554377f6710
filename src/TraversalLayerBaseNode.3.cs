using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Base Layer traversal node, provides default layer comparison
    /// as well as being a placeholder for common functionality 
    /// between the implementations
    /// </summary>
    public partial class TraversalLayerBaseNode : MaxExplorerBindings.ReferenceTargetTraversalNode, ITraversalILayer
    {
        /// <summary>
        /// convenience method used to compare supplied objects with this object
        /// </summary>
        /// <param name="other"></param>
        /// <returns>true if both layers have the same number of parent layers and the corresponding layers at each level are the same</returns>
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object other)
        {
            // Anything not a layer node, including null, falls through to false.
            TraversalLayerBaseNode otherBase = other as TraversalLayerBaseNode;
            if (null != otherBase)
            {
                LayerNodeComparer compare = this.CompareObject;
                bool ret = compare.Equals(otherBase.CompareObject);
                // Keeps this node reachable until the comparison finishes, so its native target
                // stays alive during the call.
                GC.KeepAlive(this);
                return ret;
            }
            GC.KeepAlive(this);
            return false;

        }

        /// <summary>
        /// Hashcode should be unique base on layer path
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses the same parent chain as Equals, so equal nodes always hash alike.
            int ret = this.CompareObject.GetHashCode();
            GC.KeepAlive(this);
            return ret;
        }

        public virtual TraversalLayerBaseNode Clone()
        {
            unsafe
            {
                return new TraversalLayerBaseNode((ReferenceTarget*)GetTarget());
            }
        }

        /// <summary>
        /// List of TraversalLayerNode that will be used as TraversalChildren
        /// </summary>
        public List<TraversalNode> CustomizedChildren
        {
            get
            {
                return mCustomizedChildren;
            }
        }

        /// <summary>
        /// drops all references held by this object
        /// </summary>
        public override void DropReferences()
        {
            // Clears the shared list before dropping it, so other holders of the
            // CustomizedChildren list also see it empty.
            List<TraversalNode> customChildren = this.mCustomizedChildren;
            if (null != customChildren)
            {
                customChildren.Clear();
            }
            this.mCustomizedChildren = null;
            base.DropReferences();
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool IsNameReadonly()
        {
            return false;
        }

        /// <summary>
        /// returns the underlying layer
        /// </summary>
        public virtual unsafe ILayerEx* GetILayer()
        {
            return (ILayerEx*)GetTarget();
        }

        /// <summary>
        /// Recurse through the layer stack and build/populate the compare object
        /// </summary>
        internal LayerNodeComparer CompareObject
        {
            get
            {
                // Built once and cached; a node later moved under another parent keeps its old
                // chain.
                if (null == this.mComparer)
                {
                    this.mComparer = new LayerNodeComparer();
                    TraversalLayerBaseNode curNode = this;
                    unsafe
                    {
                        // Pushes this layer first, then each ancestor, stopping at the first
                        // parent that is not a layer node; a node with no layer parent yields a
                        // one-entry chain.
                        do
                        {
                            mComparer.Push((ILayer*)curNode.GetILayer());
                            curNode = curNode.ParentNode as TraversalLayerBaseNode;
                        } while (null != curNode);
                    }
                }
                GC.KeepAlive(this);
                return this.mComparer;
            }
        }
    }
}
