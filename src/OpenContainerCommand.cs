using System.Text;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// @internalref SceneExplorer::OpenContainerCommand 
    public partial class OpenContainerCommand : Command
    {
        /// <summary>
        /// The command is wrapped so that the viewport is redrawn around it; the open flag picks
        /// between opening and closing.
        /// </summary>
        public static Command Create(bool open, string nameResourceKey)
        {
            return new RedrawViewportCommand(new OpenContainerCommand(open, nameResourceKey));
        }

        private readonly bool mOpen;
        private readonly string mName;

        public OpenContainerCommand(bool open, string nameResourceKey)
        {
            mOpen = open;
            // Each instance takes its display name from the key it is given, so the open and close
            // variants can show different labels.
            mName = SceneExplorerResources.GetResourceManager().GetString(nameResourceKey);
        }

        /// <summary>
        /// The shared lookup name, which is not the per-instance display name that Name returns.
        /// </summary>
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("OpenContainerCommandName");

        public static string GetCommandName()
        {
            return kName;
        }

        /// The CommandName is used by clients to find and execute the command.
        public override string Name
        {
            get { return mName; }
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
        /// Opens or closes the selected containers.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeContainers(Explorer, container => container.Open = mOpen);
        }
    }
}
