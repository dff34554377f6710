using System;

using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;
using ClrScene3dsMax = INode;
using ClrScene3dsMaxReference = ManagedServices.ClrINodeReference;
using ClrViewport3ds = Client3ds.ClrViewport;

namespace SceneExplorer
{
    /// <summary>
    /// Generalized property for any property that is INode based.
    /// Subclasses define under what context the property becomes readonly.
    /// </summary>
    /// <typeparam name="PropertyType_"></typeparam>
    public abstract class INodePropertyDescriptor<PropertyType_> : ExplorerFramework.GenericPropertyDescriptor<INodeTraversalNode, PropertyType_>
    {
        #region Constructors
        /// <summary>
        /// The property name becomes the display name and, through HoldAcceptPropertyDecorator,
        /// part of the undo text.
        /// </summary>
        public INodePropertyDescriptor(string propertyName) : base(propertyName)
        {
        }
        #endregion
        #region Abstract Methods
        /// <summary>
        /// Node gets guaranteed not to be nullptr.
        /// </summary>
        /// <param name="node"></param>
        /// <returns>The property value of the node.</returns>
        protected abstract unsafe System.Object DoINodeGetValue(ClrScene3dsMax * node);
        /// <summary>
        /// Only called with a non-null node; DoSetValue drops the write when the node is gone.
        /// </summary>
        protected abstract unsafe void DoINodeSetValue(ClrScene3dsMax * node, PropertyType_ value);
        #endregion
        #region Internal Methods
        override protected unsafe System.Object DoGetValue(INodeTraversalNode component)
        {
            // The pointer is transient, so it is fetched again on every get and never stored.
            ClrScene3dsMax * node = component.GetDataNode();

            if(null != node)
                return DoINodeGetValue(node);

            // A node whose reference is null reads as null instead of throwing.
            return null;
        }

        override protected unsafe void DoSetValue(INodeTraversalNode component, PropertyType_ value)
        {
            ClrScene3dsMax * node = component.GetDataNode();

            // Writing to a node whose reference is null silently does nothing.
            if(null != node)
                DoINodeSetValue(node, value);
        }
        #endregion
    }
}
