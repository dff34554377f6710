/*
 * Provides helpers shared by every test class. They reset the single Scene.Current, create nodes
 * and explorers, and run commands and registry columns in the order the host does. The assembly
 * attribute turns off test parallelization, because all tests share that one scene.
 */
using System.Linq;
using ExplorerFramework;
using ManagedServices;
using SceneExplorer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SceneExplorer.Tests
{
    /// <summary>Builds small stand-in scenes and the project's explorer over them, as the host does.</summary>
    internal static class TestScene
    {
        public static Scene Reset()
        {
            Scene.Current.Reset();
            return Scene.Current;
        }

        public static SceneNode Node(string name, uint superClassId = Ids.GeomObject, SceneNode parent = null)
        {
            // Nodes default to the geometry superclass and, with no parent given, sit under the
            // scene root; every node made here gets the same class id.
            return Scene.Current.CreateNode(name, superClassId, new Class_ID(7, 7), parent);
        }

        public static SceneExplorerExplorer Explorer(Traversal traversal = null)
        {
            // Each call builds a new facade over the shared registry instance, using
            // INodeTraversal unless another traversal is passed in.
            return new SceneExplorerExplorer(new SceneExplorerDataFacade("test", traversal ?? new INodeTraversal(), NodePropertyRegistry.GetInstance()));
        }

        public static unsafe TraversalNode Find(DataFacade facade, SceneNode node)
        {
            // Matching is by native node pointer, so only INode entries can match, and the result
            // is null when the node is not in the facade's tree.
            return facade.FindAll(n => n is INodeTraversalNode && ((INodeTraversalNode)n).GetDataNode() == node.Native).FirstOrDefault();
        }

        /// <summary>Selects the scene nodes in the explorer.</summary>
        public static void Select(Explorer explorer, params SceneNode[] nodes)
        {
            // Refresh comes first, so nodes created after the facade was built can be found and
            // selected.
            explorer.DataFacade.Refresh();
            explorer.SelectNodes(nodes.Select(n => Find(explorer.DataFacade, n)));
        }

        /// <summary>Runs a command as the host does: explorer set, IsValid asked, then Execute.</summary>
        public static bool Run(Command command, Explorer explorer)
        {
            command.Explorer = explorer;
            if (!command.IsValid())
                return false;
            command.Execute();
            return true;
        }

        public static object Get(string property, SceneNode node)
        {
            // A separate facade is made for each read or write and disposed afterwards; as the
            // scene change test shows, a disposed facade stops receiving node notifications.
            using (DataFacade facade = Explorer().DataFacade)
                return Column(property).GetValue(Find(facade, node));
        }

        public static void Set(string property, SceneNode node, object value)
        {
            using (DataFacade facade = Explorer().DataFacade)
                Column(property).SetValue(Find(facade, node), value);
        }

        public static System.ComponentModel.PropertyDescriptor Column(string name)
        {
            // Looks the column up by its display name in the registry.
            return NodePropertyRegistry.GetInstance().GetProperty(name);
        }
    }
}
