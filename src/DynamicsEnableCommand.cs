/*
 * Command that sets Enabled to a fixed flag on the rigid bodies of the explorer's selection. The
 * constructor and Create are private, so the enable and disable factories are the only ways to get
 * one. Both go through Create, which wraps the instance in an undoable command.
 */
using ExplorerFramework;
using MaxExplorerBindings;
using System.Runtime.InteropServices;

namespace SceneExplorer
{
    public class DynamicsEnableCommand : Command
    {
        /// <summary>
        /// Execute applies the flag; the resource key picks the display name, e.g. the disable
        /// factory passes false with its own key.
        /// </summary>
        private DynamicsEnableCommand(
            [MarshalAs(UnmanagedType.U1)] bool enable,
            string nameResourceKey)
        {
            mName = SceneExplorerResources.GetResourceManager().GetString(nameResourceKey);

            mEnable = enable;
        }

        private static Command Create(
            [MarshalAs(UnmanagedType.U1)] bool enable,
            string nameResourceKey)
        {
            // Only an undo wrapper is added here, with no viewport redraw.
            return new UndoableCommand(
                    new DynamicsEnableCommand(enable, nameResourceKey));
        }

        public static Command CreateEnableDynamicCommand()
        {
            return Create(true, "DynamicsEnableCommandName");
        }

        public static Command CreateDisableDynamicCommand()
        {
            return Create(false, "DynamicsDisableCommandName");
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

        private string mName;
        private bool mEnable;

        /// <summary>
        /// Enables or disables the rigid bodies of the selected nodes.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeRigidBodies(Explorer, body => body.Enabled = mEnable);
        }
    }
}
