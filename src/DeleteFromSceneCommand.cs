using System;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Removes the selected nodes from the scene.
    /// </summary>
    public class DeleteFromSceneCommand : Command
    {
        private static readonly String kName;

        static DeleteFromSceneCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("DeleteFromSceneCommandName");
        }

        public DeleteFromSceneCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Make the command undoable so that it appears on the maxscript undo stack.
            Command command = new UndoableCommand(new DeleteFromSceneCommand());
            // Deletion is wrapped so it can be undone.
            return command;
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
            // Explorer is used without a null check, so this must only be called once an explorer
            // is attached.
            Boolean hasSelectedNodes = Explorer.GetSelectedNodeCount() > 0;

            // DeleteFromScene is valid as long as our "(Root Node)" node is not selected.
            Boolean nonRootNodeIsSelected = hasSelectedNodes && (!INodeUtilities.IsOnlyRootNode(Explorer.GetSelectedNodes()));
            // False for an empty selection or one containing only the root node, which must never
            // be deleted.
            return nonRootNodeIsSelected;
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // DeleteFromScene is not a cancelable command.
        }

        /// <summary>
        /// Deletes the selected nodes; their children go to their parents.
        /// </summary>
        public override void Execute()
        {
            foreach (SceneNode node in ExplorerSelection.GetSceneNodes(Explorer))
            {
                Scene.Current.Delete(node);
            }
        }
    }
}
