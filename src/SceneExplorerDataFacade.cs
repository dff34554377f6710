using System;
using CSharpUtilities;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// @brief Object providing data access for scene explorer.
    /// @internalref SceneExplorer::SceneExplorerDataFacade
    public class SceneExplorerDataFacade : DataFacade
    {
        public unsafe SceneExplorerDataFacade(String name, Traversal traversal, PropertyRegistry properties)
            : base(name, traversal, properties)
        {
            // The host calls back with the scene nodes that changed; the listener holds this facade.
            // Only a tree of scene nodes listens: NodeListPredicate takes every bound node for one.
            if (traversal is INodeTraversalBase)
            {
                mListener = NativeNotificationListener.Allocate();
                NativeInterop.AllocHandle(mListener, this);
                NativeNotificationListener.Register(mListener, NativeInterop.RaisePropertyChangedForNodes);
            }
        }

        /// <summary>
        /// Stops listening to the host before the facade goes.
        /// </summary>
        public override unsafe void Dispose()
        {
            if (null != mListener)
            {
                NativeNotificationListener.Unregister(mListener);
                NativeInterop.FreeHandle(mListener);
            }
            base.Dispose();
        }

        private readonly unsafe NativeNotificationListener* mListener;

        /// <summary>
        /// Every bound INodeTraversalNode gets its ShowDependenciesInvoked event forwarded through
        /// this facade.
        /// </summary>
        protected override void BindNode(TraversalNode node)
        {
            base.BindNode(node);
            INodeTraversalNode nodeTraversalNode = node as INodeTraversalNode;
            if (null != nodeTraversalNode)
            {
                nodeTraversalNode.ShowDependenciesInvoked += HandleShowDependenciesInvoked;
            }
        }

        // Handle INodeTraversalNode's ShowDependenciesInvoked callback..
        private void HandleShowDependenciesInvoked(object sender, TraversalNodeItemChangedEventArgs eventArgs)
        {
            // The event is re-raised with the facade as sender, so subscribers see the facade and
            // not the individual node.
            DelegateCaller.Call(ShowDependenciesInvoked, this, eventArgs);
        }

        /// @brief Raised when a bound node asks to show its dependencies.
        public EventHandler<TraversalNodeItemChangedEventArgs> ShowDependenciesInvoked = null;
    }
}
