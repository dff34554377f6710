using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Command that closes an opened group; it overrides no IsValid, so its availability is left to
    /// the base class.
    /// </summary>
    public class CloseGroupCommand : Command
    {
        private static readonly String kName;

        static CloseGroupCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("CloseGroupCommandName");
        }

        public CloseGroupCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Make the command undoable so that it appears on the maxscript undo stack.
            Command command = new UndoableCommand(new CloseGroupCommand());
            // Callers receive the undoable wrapper, not the bare command.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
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
                return false;
            }
        }

        /// <summary>
        /// Required override; there is no running work to stop because Cancelable is always false.
        /// </summary>
        public override void Cancel()
        {
            // Close opened group is not a cancelable command.
        }

        /// <summary>
        /// Closes the selected groups. Other nodes are left alone.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeGroups(Explorer, head => Scene.Current.SetGroupOpen(head, false));
        }
    }
}
