using ExplorerFramework;
using MaxExplorerBindings;
using System;
using System.Collections.Generic;
using System.Linq;
using ManagedServices;
using System.Runtime.InteropServices;

namespace SceneExplorer
{
    //! \brief Base traversal node implementation for ILayer traversal node
    public partial class TraversalLayerBaseNode : ReferenceTargetTraversalNode, ITraversalILayer
    {
        //! \brief Constructs the node over a layer
        //! \param layer The layer (as a reference target)
        public unsafe TraversalLayerBaseNode(ReferenceTarget* layer)
            : base(layer)
        {
            mCustomizedChildren = new List<TraversalNode>();
        }

        //! \brief Makes this layer the active (current) layer
        public unsafe void SetActive()
        {
            Scene.Current.ActiveLayer = GetILayer()->Record;
        }

        //! \brief Test if this layer is the active (current) layer
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsActive()
        {
            return Scene.Current.ActiveLayer == GetILayer()->Record;
        }

        //! \brief Test if any node of this layer or of its child layers is a scene xref node
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasSceneXRefNodesInHierarchy()
        {
            return HasSceneXRefNodes(GetILayer()->Record);
        }

        private static bool HasSceneXRefNodes(SceneLayer layer)
        {
            return layer.Nodes.Any(node => node.IsSceneXRef) || layer.ChildLayers.Any(HasSceneXRefNodes);
        }

        //! \brief Gets the name of the scene the layer is from
        public string SceneName
        {
            get { return Scene.Current.FileName; }
        }

        private LayerNodeComparer mComparer;
        private List<TraversalNode> mCustomizedChildren;

        //! \brief Test equality with another object
        //! \param other The object to compare against
        //! \return True if the objects are equal, false otherwise
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object other)
        {
            // Only another layer node can be equal; any other object, including null, fails the
            // pattern and yields false.
            if (other is TraversalLayerBaseNode node)
            {
                // Equality compares the whole chain of parent layers, so the same layer reached
                // under a different parent chain is a different node.
                return CompareObject.Equals(node.CompareObject);
            }

            return false;
        }

        //! \brief Return the hash code of this node
        //! \return The hash code for this node
        public override int GetHashCode()
        {
            // Hashing uses the same comparer as Equals, so equal nodes always give equal hash
            // codes.
            return CompareObject.GetHashCode();
        }

        //! \brief Clone self
        //! \return A new cloned copy of this node
        public virtual unsafe TraversalLayerBaseNode Clone()
        {
            // The clone wraps the same target but starts with no cached comparer and no customized
            // children of its own.
            return new TraversalLayerBaseNode(GetTarget());
        }

        //! \brief Gets collection of customized children
        public List<TraversalNode> CustomizedChildren
        {
            get { return mCustomizedChildren; }
        }

        //! \brief Self release method. Please reference Rt for more details.
        public override void DropReferences()
        {
            if (null != mCustomizedChildren)
            {
                mCustomizedChildren.Clear();
            }

            // Setting the list to null after clearing means CustomizedChildren returns null once
            // references are dropped.
            mCustomizedChildren = null;
            base.DropReferences();
        }

        //! \brief Gets a value indicating whether the node name is readonly
        //! \return Always false, node name is NOT readonly
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsNameReadonly()
        {
            return false;
        }

        //! \brief Gets the ILayer
        //! \return A pointer to the layer
        public virtual unsafe ILayerEx* GetILayer()
        {
            return (ILayerEx*)GetTarget();
        }

        //! \brief Gets the layer node comparer
        internal unsafe LayerNodeComparer CompareObject
        {
            get
            {
                // The comparer is built once and cached, so a later change of parent does not
                // change equality or hash for this node.
                if (null == mComparer)
                {
                    // Lazy behaviour
                    mComparer = new LayerNodeComparer();

                    // Traverse up the layer structure and push on each parent in the hierarchy
                    for (TraversalLayerBaseNode ancestor = this; null != ancestor; ancestor = ancestor.ParentNode as TraversalLayerBaseNode)
                    {
                        // Pushes this layer first, then each parent in turn, stopping at the first
                        // parent that is not a layer node.
                        mComparer.Push(ancestor.GetILayer());
                    }
                }

                return mComparer;
            }
        }
    }
}
