using System;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Defines a base implementation of a TraversalNode wrapping an INode
    /// </summary>
    public partial class INodeTraversalNode : MaxExplorerBindings.ReferenceTargetTraversalNode, IDataNodeProvider
    {
        /// <summary>
        /// Gets the underlying Max INode.
        /// </summary>
        public unsafe virtual INode* GetDataNode()
        {
            // The target is reinterpreted as an INode pointer with no type check, so subclasses
            // wrapping other targets must override this.
            return (INode*)this.GetTarget();
        }

        public unsafe virtual Type GetDataNodeType()
        {
            return typeof(INode*);
        }

        /// <summary>
        /// Messages here mean the tree shape may have changed, as opposed to the property messages
        /// below.
        /// </summary>
        static bool IsHierarchyChangeNotification(uint message)
        {
            return (246u == message ||
                32u == message);
        }

        /// <summary>
        /// Notifications for node and their properties.
        /// </summary>
        static bool IsNodePropertyChangeNotification(uint message)
        {
            // Any of these message codes marks a change to a node's own properties, not to the
            // hierarchy.
            return (80u == message ||
                247u == message ||
                577u == message ||
                528u == message ||
                258u == message ||
                592u == message);
        }

        /// <summary>
        /// Raise a ShowDependenciesInvoked event.
        /// </summary>
        private void RaiseShowDependenciesInvoked()
        {
            // The first argument is the sender and the second is the event args.
            object[] arguments = new object[2];
            arguments[0] = this;
            arguments[1] = new TraversalNodeItemChangedEventArgs(this);

            CSharpUtilities.DelegateCaller.Call(ShowDependenciesInvoked, arguments);
        }
    }
}
