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
        public SceneExplorerDataFacade(String name, Traversal traversal, PropertyRegistry properties)
            : base(name, traversal, properties)
        {
        }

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
