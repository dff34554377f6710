using System;
using System.Text;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Inherits a container; the result is wrapped to redraw the viewport rather than to record
    /// undo.
    /// </summary>
    public class InheritContainerCommand : Command
    {
        private static readonly String kName;

        static InheritContainerCommand()
        {
            // Do not localize the key name.
            kName = SceneExplorerResources.GetString("InheritContainerCommandName");
        }

        public InheritContainerCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            // Touch the viewport once in response to invoking this command.
            Command command = new RedrawViewportCommand(new InheritContainerCommand());
            // The redraw wrapper refreshes the viewport once per invocation so inherited content
            // shows at once.
            return command;
        }

        /// <summary>
        /// Get the name of the command.
        /// </summary>
        public static String GetCommandName()
        {
            // Static accessor for menu labels.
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
            // Always offered, whatever the selection or explorer state.
            return true;
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // InheritContainer is not a cancelable command.
        }

        /// <summary>
        /// Brings the definition file the user picks into the scene as a new container that
        /// inherits it.
        /// </summary>
        public override void Execute()
        {
            string definition = FilePicker.PickOpenFile("*.maxc");
            if (null == definition)
                return;

            Scene.Current.CreateContainer(new SceneNode[0]).ChangeContainer(container =>
            {
                container.Inherited = definition;
                container.SourceDefinition = definition;
            });
        }
    }
}
