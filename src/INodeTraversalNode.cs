using System;
using System.Linq;
using System.Runtime.InteropServices;

using CSharpUtilities;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a TraversalNode that can retrieve an <see cref="INode"/> that represents a node 
    /// in the 3DS Max scene.
    /// </summary>
    public partial class INodeTraversalNode : ReferenceTargetTraversalNode, INodeReferenceTargetTraversalNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="INodeTraversalNode"/> class over a scene
        /// node; its animatable handle gives the node's identity and hash.
        /// </summary>
        /// <param name="node">The scene node, null for a node without one.</param>
        public unsafe INodeTraversalNode(INode* node)
            : base((ReferenceTarget*) node)
        {
            mINodeReference = new ManagedServices.ClrINodeReference(node);
            mAnimatableHandle = (null == node) ? 0u : (uint) node->Handle;
            mHashCode = (int) mAnimatableHandle;
        }

        /// <summary>
        /// Occurs when the host asks to show the dependencies of this node.
        /// </summary>
        public event EventHandler<TraversalNodeItemChangedEventArgs> ShowDependenciesInvoked;

        /// <summary>
        /// A node property notification refreshes this node's columns; a hierarchy notification
        /// rebuilds its children.
        /// </summary>
        public override void OnReferenceMessage(uint message)
        {
            if (IsNodePropertyChangeNotification(message))
                RaiseNodePropertyChanged();
            else if (IsHierarchyChangeNotification(message))
                RaiseChildListChanged();
        }

        /// <summary>
        /// The host's show dependencies on this node.
        /// </summary>
        public override void OnShowDependencies()
        {
            RaiseShowDependenciesInvoked();
        }

        #region INodeReferenceTargetTraversalNode Members

        /// <summary>
        /// Gets a pointer to the <see cref="INode"/> which this node represents.
        /// </summary>
        /// <returns>Pointer to the <see cref="INode"/> which this node represents.</returns>
        public unsafe virtual INode* GetDataNode()
        {
            // The target is stored as an opaque pointer and is cast back to an INode pointer here;
            // the cast does not check the pointee's type.
            return (INode*) GetTarget();
        }

        /// <summary>
        /// Method used by the <see cref="ReferenceTargetTraversalNode"/> class to obtain the 
        /// <see cref="Type"/> value for the "opaque" <see cref="INode*"/> returned from 
        /// <see cref="GetTarget"/>.
        /// </summary>
        /// <returns><see cref="Type"/> value for the <see cref="INode*"/> returned from 
        /// <see cref="GetTarget"/>.</returns>
        public unsafe virtual Type GetDataNodeType()
        {
            // This must stay the type of the pointer that GetDataNode returns, since callers use
            // it to interpret the opaque target.
            return typeof(INode*);
        }
        #endregion

        /// <summary>
        /// Determines whether the specified Max NOTIFY_* value represents a notification that a 
        /// hierarchy change.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// 	<c>true</c> if the specified Max NOTIFY_* value represents a notification that a 
        /// change has occurred; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static private bool IsHierarchyChangeNotification(uint message)
        {
            // Only these two notification codes count as hierarchy changes; any other value
            // returns false.
            return message == 246u || 
                message == 32u;
        }

        /// <summary>
        /// Determines whether the specified Max NOTIFY_* value represents a notification that a 
        /// node property has changed.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// 	<c>true</c> if the specified Max NOTIFY_* value represents a notification that a 
        /// change has occurred; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static private bool IsNodePropertyChangeNotification(uint message)
        {
            // Only the listed codes count as property changes, and the order of the cases has no
            // effect.
            switch (message)
            {
                case 80u:
                case 247u:
                case 577u:
                case 528u:
                case 258u:
                case 592u:
                    return true;
            }

            // Every code not listed falls through to here and is not treated as a property change.
            return false;
        }
        /// <summary>
        /// Notifies the <see cref="EventHandler{T}"/> delegates subscribed to the 
        /// <see cref="ShowDependenciesInvoked"/> event that the 
        /// ShowDependencies event has been invoked.
        /// </summary>
        private void RaiseShowDependenciesInvoked()
        {
            // The call goes through DelegateCaller rather than invoking the event directly, and
            // the node passes itself both as the sender and as the changed item.
            DelegateCaller.Call(ShowDependenciesInvoked, this, 
                new TraversalNodeItemChangedEventArgs(this));
        }
    }
}
