/*
 * Exercises the container, layer and dynamics commands end to end. Each test resets the shared
 * scene, builds nodes through the TestScene helpers, selects them in an explorer and runs commands
 * through Run, which returns false when a command's IsValid refuses it. The assertions then read
 * the scene directly (parents, layers, rigid body fields) or through registry columns via Get.
 * They also check the undo entry labels or redraw counts that the commands leave behind. Select
 * refreshes the facade before selecting, so nodes created after the explorer was built are still
 * found.
 */
using System.Linq;
using ExplorerFramework;
using ManagedServices;
using Xunit;
using static SceneExplorer.Tests.TestScene;

namespace SceneExplorer.Tests
{
    /// <summary>Container, layer and dynamics commands.</summary>
    public class ContainerLayerDynamicsTests
    {
        /// <summary>
        /// Unlike Node, this passes Ids.Container as the class id and attaches an empty
        /// ContainerData, so the node has container state for the commands and columns to read and
        /// change without running a create command first.
        /// </summary>
        private static SceneNode Container(string name)
        {
            SceneNode node = Scene.Current.CreateNode(name, Ids.Helper, Ids.Container, null);
            node.Container = new ContainerData();
            return node;
        }

        [Fact]
        public void ContainerMembership()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box"), ball = Node("Ball"), cone = Node("Cone");
            var explorer = Explorer();
            Select(explorer, box, ball);
            // Grouping Box and Ball into a new container reparents both, so the test reads the
            // container back from Box's parent because the command itself returns no node.
            Assert.True(Run(CreateContainerFromSelectionCommand.Create(), explorer));
            SceneNode container = box.Parent;
            Assert.NotNull(container.Container);
            Assert.Same(container, ball.Parent);

            Select(explorer, scene.Root);
            // With only the scene root selected, Add To Container is refused by IsValid, so Run
            // returns false and no undo entry is added.
            Assert.False(Run(AddToContainerCommand.Create(), explorer));
            Select(explorer, cone, container);
            // The selection mixes a plain node with the container, and Cone ends up under the
            // selected container.
            Assert.True(Run(AddToContainerCommand.Create(), explorer));
            Assert.Same(container, cone.Parent);

            Select(explorer, ball, container);
            // Removing a selection that holds both a member and the container itself sends Ball
            // back to the scene root and leaves the container at the root level.
            Assert.True(Run(RemoveFromContainerCommand.Create(), explorer));
            Assert.Same(scene.Root, ball.Parent);
            Assert.Same(scene.Root, container.Parent);
            // Exactly three labels, in run order, confirm that the refused Add To Container left
            // no entry behind.
            Assert.Equal(new[] { "Create Container From Selection", "Add To Container", "Remove From Container" }, scene.UndoEntries);
        }

        [Fact]
        public void ContainerState()
        {
            Scene scene = Reset();
            SceneNode street = Container("Street"), box = Node("Box");
            // Both definitions start as old.maxc, so the later Inherit and Make Unique steps show
            // which node each one touched.
            street.Container.Inherited = street.Container.SourceDefinition = "old.maxc";
            var explorer = Explorer();
            Select(explorer, street, box);

            // The boolean decides between closing and opening, as the Container Open column read
            // afterwards shows.
            Run(OpenContainerCommand.Create(false, "CloseContainerCommandName"), explorer);
            Assert.Equal(false, Get("Container Open", street));
            Run(OpenContainerCommand.Create(true, "OpenContainerCommandName"), explorer);
            Run(UnloadContainerCommand.Create(), explorer);
            // Unloading after reopening leaves Open true while Loaded turns false, so the two
            // states change independently.
            Assert.Equal(true, Get("Container Open", street));
            Assert.Equal(false, Get("Container Loaded", street));
            Run(LoadContainerCommand.Create(), explorer);
            Assert.True(street.Container.Loaded);
            // Edit, Reload, Update, Save and Merge Last each run once with Street and Box
            // selected; each of Street's counters reads 1, so each command touched Street exactly
            // once even with Box in the selection.
            Run(EditContainerCommand.Create(), explorer);
            Run(ReloadContainerCommand.Create(), explorer);
            Run(UpdateContainerCommand.Create(), explorer);
            Run(SaveContainerCommand.Create(), explorer);
            Run(MergeLastContainerCommand.Create(), explorer);
            Assert.True(street.Container.Editing);
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { street.Container.Reloads, street.Container.Updates, street.Container.Saves, street.Container.Merges });

            // Inherit brings the picked definition in as a new container, whatever the selection.
            Select(explorer);
            // With no file picker answer set, Inherit adds nothing, and the count stays at the two
            // nodes Street and Box.
            Run(InheritContainerCommand.Create(), explorer);
            Assert.Equal(2, scene.AllNodes.Count());
            // Once a picker answer is set, the next Inherit creates a third node, the last in
            // AllNodes, whose inherited and source definitions both take the picked file while
            // Street keeps old.maxc.
            scene.FilePickerAnswer = "Street.maxc";
            Run(InheritContainerCommand.Create(), explorer);
            SceneNode inherited = scene.AllNodes.Last();
            Assert.Equal("Street.maxc", Get("Container Inherited", inherited));
            Assert.Equal("Street.maxc", Get("Container Source Definition", inherited));
            Assert.Equal("old.maxc", Get("Container Inherited", street));
            Select(explorer, street, box);
            // Make Unique clears Street's inherited definition and gives Box no container data, so
            // non-containers in the selection stay as they were.
            Run(MakeUniqueContainerCommand.Create(), explorer);
            Assert.Null(Get("Container Inherited", street));
            Assert.Null(box.Container);
            // The eight redraws are totalled over every command run in this test, so the count
            // shifts whenever a step is added or removed.
            Assert.Equal(8, scene.RedrawCount);
        }

        [Fact]
        public unsafe void Layers()
        {
            Scene scene = Reset();
            SceneLayer buildings = scene.CreateLayer("Buildings", null), walls = scene.CreateLayer("Walls", null);
            SceneNode box = Node("Box"), xref = Node("XRef");
            xref.XRefScene = "city.max";
            var explorer = Explorer(new LayerTraversal());
            // The explorer walks layers, so find matches layer entries by their layer record name
            // and node entries by their node record name, and returns the first match.
            System.Func<string, TraversalNode> find = name => explorer.DataFacade.FindAll(n =>
                (n is ITraversalILayer && ((ITraversalILayer)n).GetILayer()->Record.Name == name) ||
                (n is ITraversalINode && ((ITraversalINode)n).GetINode()->Record.Name == name)).First();

            explorer.SelectNodes(new[] { find("Box") });
            // Create New Layer, with Box selected, makes a layer with the generated name Layer003
            // and moves Box into it.
            Assert.True(Run(CreateNewLayerCommand.Create(), explorer));
            Assert.Equal("Layer003", box.Layer.Name);

            // Refresh rebuilds the layer tree after the new layer appeared, so find sees the
            // current entries before Buildings is bound as the command's target node.
            explorer.DataFacade.Refresh();
            NodeCommand addToLayer = AddToLayerCommand.Create();
            addToLayer.Node = find("Buildings");
            explorer.SelectNodes(new[] { find("XRef") });
            // A selection of only the xref node is refused; with the mixed selection the command
            // moves Box, makes Walls a child of Buildings and leaves the xref node's layer
            // unchanged.
            Assert.False(Run(addToLayer, explorer));
            explorer.SelectNodes(new[] { find("XRef"), find("Box"), find("Walls") });
            Assert.True(Run(addToLayer, explorer));
            Assert.Same(buildings, box.Layer);
            Assert.Same(buildings, walls.Parent);
            Assert.NotSame(buildings, xref.Layer);

            // Freeze All and Unfreeze All act on every layer in scene.Layers, whatever the
            // selection holds.
            Run(FreezeAllLayerCommand.CreateFreezeAllLayerCommand(), explorer);
            Assert.True(scene.Layers.All(l => l.Frozen));
            Run(FreezeAllLayerCommand.CreateUnfreezeAllLayerCommand(), explorer);
            Assert.DoesNotContain(scene.Layers, l => l.Frozen);
        }

        [Fact]
        public void LayerMacros()
        {
            Scene scene = Reset();
            SceneLayer buildings = scene.CreateLayer("Buildings", null), walls = scene.CreateLayer("Walls", buildings);
            SceneNode box = Node("Box");
            var explorer = Explorer();
            Select(explorer, box);
            // Box is not in Walls yet, so Add To Parent is refused; once Box is in Walls, whose
            // parent is Buildings, the command moves Box up to Buildings.
            Assert.False(Run(AddToParentCommand.Create(), explorer));
            box.Layer = walls;
            Assert.True(Run(AddToParentCommand.Create(), explorer));
            Assert.Same(buildings, box.Layer);

            var layers = Explorer(new LayerTraversal());
            // Children[0] of the layer root is the default layer and Children[1] is Buildings, the
            // order the layer tree test shows. The command is refused for the default layer
            // itself, while for Buildings it makes the default layer its parent.
            layers.SelectNodes(new[] { layers.DataFacade.RootNode.Children[0] });
            Assert.False(Run(SetActiveLayerAsParentLayerCommand.Create(), layers));
            layers.SelectNodes(new[] { layers.DataFacade.RootNode.Children[1] });
            Assert.True(Run(SetActiveLayerAsParentLayerCommand.Create(), layers));
            Assert.Same(scene.DefaultLayer, buildings.Parent);
        }

        [Fact]
        public void Dynamics()
        {
            Scene scene = Reset();
            SceneNode crate = Node("Crate"), box = Node("Box");
            crate.RigidBody = new RigidBody();
            var explorer = Explorer();
            Select(explorer, crate, box);

            // Only Crate has a rigid body; every command runs with both nodes selected, and Box's
            // RigidBody is still null at the end.
            Run(DynamicsEnableCommand.CreateDisableDynamicCommand(), explorer);
            Assert.False(crate.RigidBody.Enabled);
            // The dynamics filter follows the enabled state: a disabled rigid body fails the
            // match, and enabling it makes the node match again.
            Assert.False(new DynamicsFilterItem().IsMatch(Find(explorer.DataFacade, crate)));
            Run(DynamicsEnableCommand.CreateEnableDynamicCommand(), explorer);
            Assert.True(new DynamicsFilterItem().IsMatch(Find(explorer.DataFacade, crate)));
            Run(DynamicsBakeCommand.CreateBakingCommand(), explorer);
            Assert.True(crate.RigidBody.Baked);
            Run(DynamicsBakeCommand.CreateUnbakingCommand(), explorer);
            Assert.False(crate.RigidBody.Baked);
            Run(DynamicsCaptureTransformsCommand.Create(), explorer);
            Assert.True(crate.RigidBody.Captured);
            Run(DynamicsSetModeCommand.CreateKinematicCommand(), explorer);
            Assert.Equal(IPhysXHelper.PhysXNodeSimulationState.PHYSX_NODE_SIM_KINEMATIC, crate.RigidBody.Mode);
            Run(DynamicsSetModeCommand.CreateStaticCommand(), explorer);
            Assert.Equal(IPhysXHelper.PhysXNodeSimulationState.PHYSX_NODE_SIM_STATIC, crate.RigidBody.Mode);
            Run(DynamicsSetModeCommand.CreateDynamicCommand(), explorer);
            Assert.Equal(IPhysXHelper.PhysXNodeSimulationState.PHYSX_NODE_SIM_DYNAMIC, crate.RigidBody.Mode);
            Assert.Null(box.RigidBody);
            // Eight entries, one for each command run above: disable, enable, bake, unbake,
            // capture and the three mode changes.
            Assert.Equal(8, scene.UndoEntries.Count);
        }
    }
}
