using System.Linq;
using ExplorerFramework;
using ManagedServices;
using Xunit;
using static SceneExplorer.Tests.TestScene;

namespace SceneExplorer.Tests
{
    /// <summary>Scene, group and explorer commands, and their undo/redraw/update wrappers.</summary>
    public class CommandTests
    {
        [Fact]
        public void SelectNode()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box"), ball = Node("Ball");
            var explorer = Explorer();
            explorer.GlobalSelection = false;
            Select(explorer, box, ball);
            // GlobalSelection is off, so the selection asserted below is what the command put into
            // the scene, in explorer order: box, then ball.
            Assert.True(Run(SelectNodeCommand.Create(), explorer));
            Assert.Equal(new[] { box, ball }, scene.Selection);
            Assert.Equal(new[] { "Select Node" }, scene.UndoEntries);
            Assert.Equal(0, explorer.UpdatesSuspended);
        }

        [Fact]
        public void PullSelection()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box"), ball = Node("Ball");
            var explorer = Explorer();
            explorer.DataFacade.Refresh();
            scene.Select(ball);
            // With a null explorer there is nothing to pull into, so Run reports false. With one,
            // the explorer's selection becomes the single explorer node for ball, the scene's only
            // selected node.
            Assert.False(Run(PullSelectionCommand.Create(), null));
            Assert.True(Run(PullSelectionCommand.Create(), explorer));
            Assert.Equal(new[] { Find(explorer.DataFacade, ball) }, explorer.GetSelectedNodes());
        }

        [Fact]
        public void DeleteFromScene()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box"), lid = Node("Lid", Ids.GeomObject, box);
            var explorer = Explorer();
            // With nothing selected, and then with only the root selected, Run returns false.
            // Deleting box leaves lid as the only node, reattached to the root, as Scene.Delete
            // does with a deleted node's children.
            Assert.False(Run(DeleteFromSceneCommand.Create(), explorer));
            Select(explorer, scene.Root);
            Assert.False(Run(DeleteFromSceneCommand.Create(), explorer));
            Select(explorer, box);
            Assert.True(Run(DeleteFromSceneCommand.Create(), explorer));
            Assert.Equal(new[] { lid }, scene.AllNodes);
            Assert.Same(scene.Root, lid.Parent);
            Assert.Equal(new[] { "Delete From Scene" }, scene.UndoEntries);
        }

        [Fact]
        public void DisplayNodeInTrackView()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box");
            var explorer = Explorer();
            Select(explorer, scene.Root);
            // The root cannot be shown, so Run returns false. For box the asserts check the track
            // view name and layout strings and the node list it was opened with.
            Assert.False(Run(DisplayNodeInTrackViewCommand.Create(), explorer));
            Select(explorer, box);
            Assert.True(Run(DisplayNodeInTrackViewCommand.Create(), explorer));
            Assert.Equal("Scene Explorer Track View", scene.TrackViewName);
            Assert.Equal("Curve Editor", scene.TrackViewLayout);
            Assert.Equal(new[] { box }, scene.TrackViewNodes);
        }

        [Fact]
        public void AssignMaterial()
        {
            Scene scene = Reset();
            SceneNode source = Node("Source"), plain = Node("Plain"), box = Node("Box"), ball = Node("Ball");
            source.Material = "Brick";
            var explorer = Explorer();
            explorer.DataFacade.Refresh();
            NodeCommand command = AssignMaterialCommand.Create();
            ((NodeCollectionCommand)command).NodeCollection = new[] { Find(explorer.DataFacade, box), Find(explorer.DataFacade, ball) };
            command.Node = Find(explorer.DataFacade, plain);
            Assert.True(Run(command, explorer));
            Assert.Null(box.Material);
            command.Node = Find(explorer.DataFacade, source);
            Assert.True(Run(command, explorer));
            Assert.Equal("Brick", box.Material);
            Assert.Equal("Brick", ball.Material);
            Assert.Equal(2, scene.RedrawCount);
            Assert.Equal(new[] { "Assign Material", "Assign Material" }, scene.UndoEntries);
        }

        [Fact]
        public void CutAndPaste()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box"), ball = Node("Ball"), seed = Node("Seed", Ids.GeomObject, ball);
            var explorer = Explorer();
            // The clipboard is static, so it is emptied first. With no clip, paste returns false.
            ExplorerNodesClipboard.SetData(null);
            Command paste = PasteINodesCommand.Create();
            Assert.False(Run(paste, explorer));

            Select(explorer, seed, ball);
            // Seed is cut together with its parent ball. After pasting under box, ball is under
            // box and seed is still under ball. AllNodes stays at three, so a cut moves nodes and
            // adds none.
            Assert.True(Run(CutNodesCommand.Create(), explorer));
            Assert.False(ExplorerNodesClipboard.GetData().IsCopy);
            ((NodeCommand)((CommandDecoratorAdapter)paste).Decorated).Node = Find(explorer.DataFacade, box);
            Assert.True(Run(paste, explorer));
            Assert.Same(box, ball.Parent);
            Assert.Same(ball, seed.Parent);
            Assert.Equal(3, scene.AllNodes.Count());

            // A copy clip pastes clones, the branch as it was.
            Select(explorer, ball);
            // This clip is built by hand with the copy flag true. Pasting it under seed, which is
            // ball's own child, adds a cloned Ball with a cloned Seed, and the original ball is
            // not moved.
            ExplorerNodesClipboard.SetData(new ExplorerNodesClipData(explorer.GetSelectedNodes(true, true, false).OfType<INodeTraversalNode>(), true));
            Command copy = PasteINodesCommand.Create();
            ((NodeCommand)((CommandDecoratorAdapter)copy).Decorated).Node = Find(explorer.DataFacade, seed);
            Assert.True(Run(copy, explorer));
            // Seed had no children before, so exactly one child must be the pasted copy.
            SceneNode ballCopy = seed.Children.Single();
            Assert.Equal(new[] { "Ball", "Seed" }, new[] { ballCopy.Name, ballCopy.Children.Single().Name });
            Assert.Same(box, ball.Parent);
        }

        [Fact]
        public void Groups()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box"), ball = Node("Ball"), cone = Node("Cone");
            var explorer = Explorer();
            Select(explorer, box, ball, cone);
            // The new group is read back as the only selected node, as Scene.Group leaves the
            // selection.
            Assert.True(Run(CreateGroupCommand.Create(), explorer));
            SceneNode group = scene.Selection.Single();
            Assert.True(group.GroupHead);
            Assert.Equal(new[] { box, ball, cone }, group.Children);

            Select(explorer, group, box);
            // Box is selected too, but only the group head's GroupOpen changes.
            Run(OpenGroupCommand.Create(), explorer);
            Assert.True(group.GroupOpen);
            Assert.False(box.GroupOpen);
            Run(CloseGroupCommand.Create(), explorer);
            Assert.False(group.GroupOpen);

            Select(explorer, cone);
            // Excluding cone moves it to the group's parent, the root. The second run on a node
            // that is no longer a member leaves cone at the root but still adds an "Exclude From
            // Group" label.
            Run(ExcludeFromGroupCommand.Create(), explorer);
            Assert.Same(scene.Root, cone.Parent);
            Assert.False(cone.GroupMember);
            Run(ExcludeFromGroupCommand.Create(), explorer);
            Assert.Same(scene.Root, cone.Parent);

            Select(explorer, group, cone);
            // Ungrouping deletes the head, so ordered by handle the nodes are box, ball, cone
            // again, and box and ball now sit under the root. The undo list holds one label per
            // run, in order.
            Run(UnGroupGroupCommand.Create(), explorer);
            Assert.Equal(new[] { box, ball, cone }, scene.AllNodes.OrderBy(n => n.Handle));
            Assert.All(new[] { box, ball }, n => Assert.Same(scene.Root, n.Parent));
            Assert.Equal(new[] { "Create Group", "Open Group", "Close Group", "Exclude From Group", "Exclude From Group", "Ungroup" }, scene.UndoEntries);
        }

        [Fact]
        public void GlobalAndLocalSelection()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box"), ball = Node("Ball");
            var explorer = Explorer();
            Run(SetExplorerAsLocalCommand.Create(), explorer);
            Select(explorer, box);
            // In local mode an explorer selection does not reach the scene. After switching to
            // global, it does.
            Assert.Empty(scene.Selection);
            Run(SetExplorerAsGlobalCommand.Create(), explorer);
            Select(explorer, ball);
            Assert.Equal(new[] { ball }, scene.Selection);
        }

        /// <summary>
        /// A cancelable command whose Execute only calls the Canceled hook. This lets a test cancel
        /// a wrapper from inside the run, or read state while the wrapped command runs.
        /// </summary>
        private class CancelingCommand : Command
        {
            public override string Name { get { return "Cancel Me"; } }
            public override bool Cancelable { get { return true; } }
            public override void Cancel() { }
            public override void Execute() { Canceled?.Invoke(); }
            public System.Action Canceled;
        }

        [Fact]
        public void UndoAndUpdateWrappers()
        {
            Scene scene = Reset();
            var explorer = Explorer();
            var inner = new CancelingCommand();
            var undoable = new UndoableCommand(inner);
            // The inner command cancels its UndoableCommand while running, so no undo label is
            // recorded and no hold is left open.
            inner.Canceled = () => undoable.Cancel();
            Run(undoable, explorer);
            Assert.Empty(scene.UndoEntries);
            Assert.False(scene.Holding);

            int suspended = -1;
            // Records UpdatesSuspended from inside the run. It must be 1 there, and back to 0 once
            // the wrapper returns.
            var plain = new CancelingCommand { Canceled = () => suspended = explorer.UpdatesSuspended };
            // The host runs commands on its (foreground) UI thread.
            var thread = new System.Threading.Thread(() => Run(new UpdateDisablingCommand(plain), explorer));
            // Join waits for the thread, so suspended is written before the asserts read it.
            thread.Start();
            thread.Join();
            Assert.Equal(1, suspended);
            Assert.Equal(0, explorer.UpdatesSuspended);
        }
    }
}
