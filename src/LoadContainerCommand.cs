using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Loads a container; wrapped for a viewport redraw, not for undo.
    /// </summary>
    public class LoadContainerCommand : Command
    {
        private static readonly String kName;

        static LoadContainerCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("LoadContainerCommandName");
        }

        public LoadContainerCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Touch the viewport each time the command is invoked.
            Command command = new RedrawViewportCommand(new LoadContainerCommand());
            // Refreshes the viewport after each run so loaded content appears without a manual
            // redraw.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Static label accessor for menus.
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
                // Loading cannot be interrupted through this command.
                return false;
            }
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // LoadContainer is not a cancelable command.
        }

        /// <summary>
        /// Loads the selected containers.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container => container.Loaded = true);
        }
    }
}
