/*
 * Checks how the traversals build their trees and how the data facade binds entries and forwards
 * scene notifications. It also covers the show-dependencies toggle shared between explorers, and
 * two utility queries. Tree shapes are compared as strings that Shape builds from NameOf, so a
 * whole hierarchy is checked in a single assertion.
 */
using System;
using System.Linq;
using ExplorerFramework;
using ManagedServices;
using Xunit;
using static SceneExplorer.Tests.TestScene;

namespace SceneExplorer.Tests
{
    /// <summary>The trees, the data facade, scene notifications, show dependencies.</summary>
    public class TreeTests
    {
        /// <summary>
        /// Layer entries are named from their layer record and all other entries from their node
        /// record; an entry without a node, such as the layer tree's root, gives null, which Shape
        /// prints as an empty name.
        /// </summary>
        private static unsafe string NameOf(TraversalNode node)
        {
            var layer = node as ITraversalILayer;
            if (null != layer)
                return layer.GetILayer()->Record.Name;
            INode* data = ((INodeTraversalNode)node).GetDataNode();
            return null == data ? null : data->Record.Name;
        }

        private static string Shape(TraversalNode node)
        {
            // Children follow in parentheses, separated by commas: the root with Box holding Lid,
            // plus Ball, gives Scene Root(Box(Lid),Ball).
            return NameOf(node) + (0 == node.Children.Count ? "" : "(" + string.Join(",", node.Children.Select(Shape)) + ")");
        }

        [Fact]
        public void HierarchyTree()
        {
            Reset();
            SceneNode box = Node("Box"), lid = Node("Lid", Ids.GeomObject, box);
            Node("Ball");
            // XRef is built directly and attached only through XRefChildren, so it appears only in
            // traversals that include scene xrefs.
            SceneNode xref = new SceneNode("XRef", Ids.GeomObject, new Class_ID(7, 7)) { XRefScene = "city.max" };
            box.XRefChildren.Add(xref);

            Assert.Equal("Scene Root(Box(Lid),Ball)", Shape(new INodeTraversal().Build()));
            Assert.Equal("Scene Root(Box(Lid,XRef),Ball)", Shape(new INodeAndSceneXRefTraversal().Build()));
            TraversalNode untracked = new UntrackedINodeAndSceneXRefTraversal().Build();
            Assert.Equal("Scene Root(Box(Lid,XRef),Ball)", Shape(untracked));
            // Untracked traversals produce UntrackedINodeTraversalNode entries at every depth,
            // including the xref child.
            Assert.IsType<UntrackedINodeTraversalNode>(untracked.Children[0].Children[1]);
            Assert.IsType<UntrackedINodeTraversalNode>(new UntrackedINodeTraversal().Build().Children[0]);
        }

        [Fact]
        public unsafe void LayerTree()
        {
            Scene scene = Reset();
            SceneLayer buildings = scene.CreateLayer("Buildings", null), walls = scene.CreateLayer("Walls", buildings);
            Node("Box").Layer = walls;
            SceneNode xref = Node("XRef");
            xref.XRefScene = "city.max";
            xref.Layer = buildings;

            TraversalNode root = new LayerTraversal().Build();
            Assert.Equal("Layers", ((TraversalRootLayerNode)root).GetName());
            // Layer 0 comes first, then Buildings, which holds Walls (with Box under Walls) and
            // the xref node directly.
            Assert.Equal("(0,Buildings(Walls(Box),XRef))", Shape(root));

            // A second build makes new entries, yet the two Walls entries are equal and hash alike
            // while Walls and Buildings are not, so equality follows the layer an entry
            // represents.
            var second = new LayerTraversal().Build();
            var wallsNode = root.Children[1].Children[0];
            Assert.Equal(wallsNode, second.Children[1].Children[0]);
            Assert.Equal(wallsNode.GetHashCode(), second.Children[1].Children[0].GetHashCode());
            Assert.NotEqual(wallsNode, second.Children[1]);

            var layer = (ITraversalILayer)wallsNode;
            Assert.False(layer.IsActive());
            layer.SetActive();
            Assert.True(layer.IsActive());
            Assert.Same(walls, scene.ActiveLayer);
            // HasSceneXRefNodesInHierarchy is true for Buildings, which holds the xref node, and
            // false for Walls, whose subtree holds only Box.
            Assert.False(layer.HasSceneXRefNodesInHierarchy());
            Assert.True(((ITraversalILayer)root.Children[1]).HasSceneXRefNodesInHierarchy());
            // A local layer reports Untitled as its scene name, while the xref node reports its
            // xref file.
            Assert.Equal("Untitled", layer.SceneName);

            var xrefNode = (ITraversalINode)root.Children[1].Children[1];
            Assert.True(xrefNode.IsSceneXRefNode());
            Assert.Equal("city.max", xrefNode.SceneName);
            Assert.False(((ITraversalINode)wallsNode.Children[0]).IsSceneXRefNode());
        }

        [Fact]
        public void DataFacade()
        {
            Reset();
            SceneNode box = Node("Box");
            var facade = (SceneExplorerDataFacade)Explorer().DataFacade;
            TraversalNodeItemChangedEventArgs raised = null;
            object sender = null;
            // Calling ShowDependencies on a node raises the facade's event with the facade as
            // sender and that node's entry as the item.
            facade.ShowDependenciesInvoked += (s, e) => { sender = s; raised = e; };
            box.ShowDependencies();
            Assert.Same(facade, sender);
            Assert.Same(Find(facade, box), raised.Item);
        }

        [Fact]
        public void SceneChange()
        {
            Reset();
            SceneNode box = Node("Box"), other = Node("Other");

            // Tracked nodes hear the node's message and the project's listener.
            var facade = Explorer().DataFacade;
            int changes = 0;
            // A single Name change counts twice on a tracked entry: once from the node's own
            // message and once from the project's listener.
            Find(facade, box).NodePropertyChanged += (s, e) => ++changes;
            box.Name = "Crate";
            Assert.Equal(2, changes);

            // Untracked nodes hear the listener alone; a change to another node raises nothing.
            var untracked = new SceneExplorerDataFacade("untracked", new UntrackedINodeTraversal(), NodePropertyRegistry.GetInstance());
            int untrackedChanges = 0;
            Find(untracked, box).NodePropertyChanged += (s, e) => ++untrackedChanges;
            box.WireColor = System.Drawing.Color.Red;
            // The untracked entry hears the listener once per change to its own node; after
            // Dispose, further changes reach it no more.
            Assert.Equal(1, untrackedChanges);
            other.Name = "Still Other";
            Assert.Equal(1, untrackedChanges);
            untracked.Dispose();
            box.Name = "Box";
            Assert.Equal(1, untrackedChanges);

            // A hierarchy change rebuilds the children, and the facade binds the new ones.
            SceneNode lid = Node("Lid", Ids.GeomObject, other);
            // Creating Lid under Other rebuilds Other's children, and Find resolves to the same
            // bound entry that is now Other's only child.
            Assert.Same(Find(facade, lid), Find(facade, other).Children.Single());
        }

        [Fact]
        public void ShowDependencies()
        {
            Scene scene = Reset();
            var first = Explorer();
            var second = Explorer();
            Command firstCommand = ShowDependenciesCommand.Create(), secondCommand = ShowDependenciesCommand.Create();
            firstCommand.Explorer = first;
            secondCommand.Explorer = second;

            // Both commands share the scene's dependents flag: it stays set while either explorer
            // has the toggle on and clears once both are off.
            firstCommand.Execute();
            Assert.True(((ICheckable)firstCommand).Checked);
            Assert.True(first.ShowDependenciesEnabled);
            Assert.True(scene.DependentsFlagged);
            secondCommand.Execute();
            firstCommand.Execute();
            Assert.False(((ICheckable)firstCommand).Checked);
            Assert.True(scene.DependentsFlagged);
            secondCommand.Execute();
            Assert.False(second.ShowDependenciesEnabled);
            Assert.False(scene.DependentsFlagged);
        }

        [Fact]
        public unsafe void ThemeAndDynamicsState()
        {
            Scene scene = Reset();
            // IsUsingDarkTheme follows the scene's DarkTheme setting.
            Assert.False(ColorUtilities.IsUsingDarkTheme());
            scene.DarkTheme = true;
            Assert.True(ColorUtilities.IsUsingDarkTheme());

            SceneNode crate = Node("Crate");
            // The modifier reads disabled without a rigid body, enabled once one is added, and
            // disabled again when Enabled is false; RigidBodyModifier and GetRigidBodyModifier are
            // used interchangeably here.
            Assert.False(DynamicsUtilities.IsDynamicsModifierEnabled(IPhysXHelper.GetRigidBodyModifier(crate.Native)));
            crate.RigidBody = new RigidBody();
            Assert.True(DynamicsUtilities.IsDynamicsModifierEnabled(IPhysXHelper.GetRigidBodyModifier(crate.Native)));
            crate.RigidBody.Enabled = false;
            Assert.False(DynamicsUtilities.IsDynamicsModifierEnabled(crate.RigidBodyModifier));
        }
    }
}
