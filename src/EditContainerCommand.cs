using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Opens container editing; the dialog's own setting changes are recorded as separate undo
    /// items.
    /// </summary>
    public class EditContainerCommand : Command
    {
        private static readonly String kName;

        static EditContainerCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("EditContainerCommandName");
        }

        public EditContainerCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // DO NOT make the command undoable - when we show the dialog, we want it to appear
            // as a separate undo item when we change settings.
            Command command = new EditContainerCommand();
            // Returned unwrapped: an undo wrapper here would merge the dialog's edits into this
            // command's undo entry.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Static accessor for labeling the command without an instance.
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
                // Once the dialog is shown the command cannot be aborted from here.
                return false;
            }
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // EditContainer is not a cancelable command.
        }

        /// <summary>
        /// Opens the selected containers for editing in place.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container =>
            {
                container.Editing = true;
                container.Open = true;
            });
        }
    }
}
