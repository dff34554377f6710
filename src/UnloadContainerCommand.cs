using System.Text;

using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Command for unloading an xref container node in the Explorer.
    /// </summary>
    public class UnloadContainerCommand : Command
    {
        /// <summary>
        /// Creates the "Unload container" command.
        /// </summary>
        /// <returns></returns>
        public static Command Create()
        {
            // Wrapped so the viewport is redrawn after unloading, since removing the container
            // changes what the scene shows; it is not undoable.
            Command resultCommand = new MaxExplorerBindings.RedrawViewportCommand(new UnloadContainerCommand());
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
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("UnloadContainerCommandName");

        /// <summary>
        /// Unloads the selected containers.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container => container.Loaded = false);
        }
    }
}
