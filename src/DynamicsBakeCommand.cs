/*
 * Command that sets the Baked flag on the rigid bodies of the explorer's selection, true for
 * baking and false for unbaking. Create wraps it in an undoable command and then in a viewport
 * redraw command, so callers get the outer wrapper, not a DynamicsBakeCommand. The two named
 * factories differ only in the flag and in the resource key for the display name.
 */
using ExplorerFramework;
using MaxExplorerBindings;
using System.Runtime.InteropServices;

namespace SceneExplorer
{
    public class DynamicsBakeCommand : Command
    {
        public static Command Create(
            [MarshalAs(UnmanagedType.U1)] bool bake,
            string nameResourceKey)
        {
            // Redraw is outermost and undo sits inside it, around the bake command itself.
            return new RedrawViewportCommand(
                    new UndoableCommand(
                        new DynamicsBakeCommand(bake, nameResourceKey)));
        }

        public static Command CreateBakingCommand()
        {
            return Create(
                true,
                "DynamicsBakeCommandName");
        }

        public static Command CreateUnbakingCommand()
        {
            return Create(
                false,
                "DynamicsUnbakeCommandName");
        }

        public string GetCommandName()
        {
            return mName;
        }

        public override string Name => mName;

        public override bool Cancelable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        public override void Cancel()
        {
        }

        private DynamicsBakeCommand(
            [MarshalAs(UnmanagedType.U1)] bool bake,
            string nameResourceKey)
        {
            // The name is looked up once here, so it stays in the UI language that was current
            // when the command was created.
            mName = SceneExplorerResources.GetResourceManager().GetString(nameResourceKey);

            mBake = bake;
        }

        private string mName;
        private bool mBake;

        /// <summary>
        /// Bakes or unbakes the simulation of the selected nodes.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeRigidBodies(Explorer, body => body.Baked = mBake);
        }
    }

}
