/*
 * Undoable command that sets Captured to true on each rigid body in the explorer's selection. Its
 * display name is read from resources once, in the static constructor, and shared by every
 * instance.
 */
using ExplorerFramework;
using ManagedServices;
using MaxExplorerBindings;

namespace SceneExplorer
{
    public class DynamicsCaptureTransformsCommand : Command
    {
        static DynamicsCaptureTransformsCommand()
        {
            kName = SceneExplorerResources.GetResourceManager().GetString("DynamicsCaptureTransformsCommandName");
        }

        public static Command Create()
        {
            // Callers get only the undo wrapper; unlike the bake and set-mode commands, no
            // viewport redraw wrapper is added.
            return new UndoableCommand(new DynamicsCaptureTransformsCommand());
        }

        public static string GetCommandName()
        {
            return kName;
        }

        public override string Name => kName;

        public override bool Cancelable => false;

        public override void Cancel()
        {
        }

        private static readonly string kName;

        /// <summary>
        /// Captures the simulated transforms of the selected nodes as their initial ones.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeRigidBodies(Explorer, body => body.Captured = true);
        }
    }
}
