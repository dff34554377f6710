using System.Text;

namespace SceneExplorer
{
	/// @internalref SceneExplorer::SaveContainerCommand 
    public partial class SaveContainerCommand : ExplorerFramework.Command
    {
        /// <summary>
        /// Resolved once from the resources on first use of the class and shared by every instance.
        /// </summary>
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("SaveContainerCommandName");

        /// <summary>
        /// A bare command with no undo or redraw wrapper.
        /// </summary>
        public static ExplorerFramework.Command Create()
        {
            return new SaveContainerCommand();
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
        /// Saves the selected containers to their local definitions.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container => ++container.Saves);
        }
    }
}
