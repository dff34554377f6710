using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Takes the selected nodes out of their group; no IsValid override, so the base class decides
    /// availability.
    /// </summary>
    public class ExcludeFromGroupCommand : Command
    {
        private static readonly String kName;

        static ExcludeFromGroupCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("ExcludeFromGroupCommandName");
        }

        public ExcludeFromGroupCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Make the command undoable so that it appears on the maxscript undo stack.
            Command command = new UndoableCommand(new ExcludeFromGroupCommand());
            // Undoable wrapper so excluding can be reversed from the script undo stack.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Lets callers read the label without creating a command.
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
                // Runs to completion; Cancel below is therefore a no-op.
                return false;
            }
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // ExcludeFromGroup is not a cancelable command.
        }

        /// <summary>
        /// Takes the selected group members out of their groups. Other nodes are left alone.
        /// </summary>
        public override void Execute()
        {
            foreach (SceneNode node in ExplorerSelection.GetSceneNodes(Explorer))
            {
                if (node.GroupMember)
                    Scene.Current.Detach(node);
            }
        }
    }
}
