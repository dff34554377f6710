using System.Text;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// Pull the current scene selection into the explorer
    /// @internalref SceneExplorer::PullSelectionCommand
    public partial class PullSelectionCommand : Command
    {
        /// <summary>
        /// No undo wrapper: pulling the selection only changes what the explorer shows.
        /// </summary>
        public static Command Create()
        {
            return new PullSelectionCommand();
        }

        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("PullSelectionCommandName");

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

        /// <summary>
        /// The command can only run while it is attached to an explorer.
        /// </summary>
        public override bool IsValid()
        {
            return null != Explorer;
        }

        public override void Cancel()
        {
            // If we ever return true from Cancelable, make sure to
            // do something here.
        }

        /// <summary>
        /// Selects in the explorer the nodes selected in the scene.
        /// </summary>
        public override unsafe void Execute()
        {
            INodeTab* selection = INodeTab.Create(Scene.Current.Selection);
            NodeListPredicate predicate = new NodeListPredicate(selection);
            Explorer.SelectNodes(Explorer.DataFacade.FindAll(node => node is INodeTraversalNode && predicate.IsInList(node)));
            INodeTab.Free(selection);
        }
    }
}
