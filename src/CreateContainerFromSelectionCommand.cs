using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using CSharpUtilities;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Creates a new container from the current selection; unlike the add-to-container command it
    /// does not exclude the scene root.
    /// </summary>
    public class CreateContainerFromSelectionCommand : Command
    {
        private static readonly String kName;

        static CreateContainerFromSelectionCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("CreateContainerFromSelectionCommandName");
        }

        public CreateContainerFromSelectionCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Make the command undoable so that it appears on the maxscript undo stack.
            Command command = new UndoableCommand(new CreateContainerFromSelectionCommand());
            // The wrapper is what gets registered, so undo records the whole operation as one
            // step.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Lets menu building read the label without an instance.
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
        /// Override to indicate whether this command is valid.
        /// </summary>
        /// <returns>true if the command is valid.</returns>
        public override Boolean IsValid()
        {
            // If explorer is not available, then we are not valid.
            if (null == Explorer)
            {
                // Checked first because the selection count is read from the explorer.
                return false;
            }

            // Get the selection set nodes.
            Boolean canCreateContainer = Explorer.GetSelectedNodeCount() > 0;
            // Valid for any non-empty selection, including one that holds only the root node.
            return canCreateContainer;
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // CreateContainerFromSelection is not a cancelable command.
        }

        /// <summary>
        /// Puts the selected nodes in a new container.
        /// </summary>
        public override void Execute()
        {
            Scene.Current.CreateContainer(ExplorerSelection.GetSceneNodes(Explorer));
        }
    }
}
