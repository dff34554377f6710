using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;
using System.Collections.Generic;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Groups the selected nodes; availability is decided by the base class since IsValid is not
    /// overridden.
    /// </summary>
    public class CreateGroupCommand : Command
    {
        private static readonly String kName;

        static CreateGroupCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("CreateGroupCommandName");
        }

        public CreateGroupCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Make the command undoable so that it appears on the maxscript undo stack.
            Command command = new UndoableCommand(new CreateGroupCommand());
            // Wrapped so the grouping can be undone from the script undo stack.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Static so menus can label the entry before any command exists.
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
                // Grouping runs to completion once started.
                return false;
            }
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // CreateGroupCommand is not a cancelable command.
        }

        /// <summary>
        /// Groups the selected nodes under a new group head.
        /// </summary>
        public override void Execute()
        {
            List<SceneNode> nodes = ExplorerSelection.GetSceneNodes(Explorer);
            if (0 < nodes.Count)
            {
                Scene.Current.Group(nodes, SceneExplorerResources.GetString("NewGroupName"));
            }
        }
    }
}
