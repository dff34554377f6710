using System.Text;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// @internalref SceneExplorer::RemoveFromContainerCommand 
    public partial class RemoveFromContainerCommand : Command
    {
        /// <summary>
        /// Wrapped in UndoableCommand so that removing nodes from a container can be undone.
        /// </summary>
        public static Command Create()
        {
            return new UndoableCommand(new RemoveFromContainerCommand());
        }

        /// <summary>
        /// Resolved once from the resources on first use of the class.
        /// </summary>
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("RemoveFromContainerCommandName");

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
        /// Takes the selected nodes out of their containers.
        /// </summary>
        public override void Execute()
        {
            foreach (SceneNode node in ExplorerSelection.GetSceneNodes(Explorer))
            {
                if (null != node.Parent && null != node.Parent.Container)
                    node.AttachTo(node.Parent.Parent);
            }
        }
    }
}
