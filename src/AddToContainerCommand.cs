using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using CSharpUtilities;
using MaxExplorerBindings;
using System.Collections.Generic;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Menu command that puts the selected nodes into a container, offered only when something
    /// other than the scene root is selected.
    /// </summary>
    public class AddToContainerCommand : Command
    {
        /// <summary>
        /// Resolved once per process from the resource table, so the displayed name follows the UI
        /// culture at first use.
        /// </summary>
        private static readonly String kName;

        static AddToContainerCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("AddToContainerCommandName");
        }

        public AddToContainerCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Make the command undoable so that it appears on the maxscript undo stack.
            Command command = new UndoableCommand(new AddToContainerCommand());
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Static access lets menus show the label without building a command instance.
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
                // Without an explorer there is no selection to act on.
                return false;
            }

            // Get the selection set nodes.
            Boolean hasSelectedNodes = Explorer.GetSelectedNodeCount() > 0;
            // Short-circuits so the root check is never made on an empty selection; a selection
            // holding only the root node is rejected.
            Boolean nonRootNodeIsSelected = hasSelectedNodes && (!INodeUtilities.IsOnlyRootNode(Explorer.GetSelectedNodes()));
            return nonRootNodeIsSelected;
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // AddToContainer is not a cancelable command.
        }

        /// <summary>
        /// Adds the other selected nodes to the selected container.
        /// </summary>
        public override void Execute()
        {
            List<SceneNode> nodes = ExplorerSelection.GetSceneNodes(Explorer);
            SceneNode container = nodes.Find(node => null != node.Container);
            if (null == container)
                return;

            foreach (SceneNode node in nodes)
            {
                if (node != container)
                    node.AttachTo(container);
            }
        }
    }
}
