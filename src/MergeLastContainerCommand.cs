using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Merges the last container; returned bare so it is kept off the script undo stack.
    /// </summary>
    public class MergeLastContainerCommand : Command
    {
        private static readonly String kName;

        static MergeLastContainerCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("MergeLastContainerCommandName");
        }

        public MergeLastContainerCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Do not make the command undoable so that it does not appear on the maxscript undo stack.
            Command command = new MergeLastContainerCommand();
            // Adding an undo wrapper here would put the merge on the script undo stack.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Static label accessor used without an instance.
            return kName;
        }

        /// <summary>
        /// Name of the command.
        /// </summary>
        public override String Name
        {
            get
            {
                return kName;
            }
        }

        /// <summary>
        /// Whether the command can be canceled.
        /// </summary>
        public override Boolean Cancelable
        {
            get
            {
                // Once started the merge runs to completion.
                return false;
            }
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // MergeLastContainer is not a cancelable command.
        }

        /// <summary>
        /// Merges the last saved source of the selected containers.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container => ++container.Merges);
        }
    }
}
