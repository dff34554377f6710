using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Makes a container unique; its result is followed by a viewport redraw.
    /// </summary>
    public class MakeUniqueContainerCommand : Command
    {
        private static readonly String kName;

        static MakeUniqueContainerCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("MakeUniqueContainerCommandName");
        }

        public MakeUniqueContainerCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Touch the viewport after this operation.
            Command command = new RedrawViewportCommand(new MakeUniqueContainerCommand());
            // Redraw wrapper, not an undo wrapper, so this command adds no entry of its own to the
            // script undo stack.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Static accessor so the label is available before creating an instance.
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
                // Not cancelable; Cancel is intentionally empty.
                return false;
            }
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // MakeUniqueContainer is not a cancelable command.
        }

        /// <summary>
        /// Makes the selected containers unique: they no longer inherit a definition.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container =>
            {
                container.Inherited = null;
                container.SourceDefinition = null;
            });
        }
    }
}
