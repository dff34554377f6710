using System.Text;

namespace SceneExplorer
{
	/// @internalref SceneExplorer::ReloadContainerCommand 
    public partial class ReloadContainerCommand : ExplorerFramework.Command
    {
        /// <summary>
        /// Looked up once from the resources when the class is first used; a missing key leaves the
        /// name null.
        /// </summary>
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("ReloadContainerCommandName");

        /// <summary>
        /// Returned without an undo or redraw wrapper.
        /// </summary>
        public static ExplorerFramework.Command Create()
        {
            return new ReloadContainerCommand();
        }

        public static string GetCommandName()
        {
            return kName;
        }

        /// The CommandName is used by clients to find and execute the command.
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
            // If we ever return true from Cancelable, make sure to
            // do something here.
        }

        /// <summary>
        /// Reloads the selected containers from their definitions.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container =>
            {
                ++container.Reloads;
                container.Loaded = true;
            });
        }
    }
}
