using System.Text;

using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Command for updating an xref container node in the Explorer.
    /// </summary>
    public class UpdateContainerCommand : Command
    {
        /// <summary>
        /// Creates the "Update container" command.
        /// </summary>
        /// <returns></returns>
        public static Command Create()
        {
            // Wrapped so the viewport is redrawn after updating, since reloaded container contents
            // change what the scene shows; it is not undoable.
            Command resultCommand = new MaxExplorerBindings.RedrawViewportCommand(new UpdateContainerCommand());
            return resultCommand;
        }

        public static string GetCommandName()
        {
            return kName;
        }

        public override string Name
        {
            get { return kName; }
        }

        public override bool Cancelable
        {
            get { return false; }
        }

        public override void Cancel()
        {
        }

        /// <summary>
        /// The name is read once from resources when the type is first used; a missing resource key
        /// yields null.
        /// </summary>
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("UpdateContainerCommandName");

        /// <summary>
        /// Updates the selected containers from their sources.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container => ++container.Updates);
        }
    }
}
