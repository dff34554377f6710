using System.Text;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// Open a "group assembly"
    /// @internalref SceneExplorer::OpenGroupCommand
    public partial class OpenGroupCommand : Command
    {
        /// <summary>
        /// Wrapped in UndoableCommand so that opening a group can be undone.
        /// </summary>
        public static Command Create()
        {
            return new UndoableCommand(new OpenGroupCommand());
        }

        /// <summary>
        /// Loaded from the resources once per process on first use.
        /// </summary>
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("OpenGroupCommandName");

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
        /// Opens the selected groups. Other nodes are left alone.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeGroups(Explorer, head => Scene.Current.SetGroupOpen(head, true));
        }
    }
}
