using System;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Shows the selected nodes in the track view; the layout and view names come from resources.
    /// </summary>
    public class DisplayNodeInTrackViewCommand : Command
    {
        /// <summary>
        /// Field initializers run in textual order, so all three strings are loaded together on
        /// first use of the type.
        /// </summary>
        private static readonly String kName = SceneExplorerResources.GetString("DisplayNodeInTrackViewCommandName");
        private static readonly String kTrackViewLayoutName = SceneExplorerResources.GetString("TrackViewLayoutName");
        private static readonly String kTrackViewName = SceneExplorerResources.GetString("TrackViewName");

        /// <summary>
        /// Private so instances come only from Create, which deliberately adds no undo wrapper
        /// because showing a view does not change the scene.
        /// </summary>
        private DisplayNodeInTrackViewCommand() { }

        /// <summary>
        /// Create the command.
        /// </summary>
        public static Command Create()
        {
            Command command = new DisplayNodeInTrackViewCommand();
            return command;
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
            // Assumes Explorer is set; no null guard here.
            Boolean hasSelectedNodes = Explorer.GetSelectedNodeCount() > 0;

            // DisplayNodeInTrackView is valid as long as our "(Root Node)" node is not selected.
            Boolean nonRootNodeIsSelected = hasSelectedNodes && (!INodeUtilities.IsOnlyRootNode(Explorer.GetSelectedNodes()));
            // An empty or root-only selection gives nothing to display.
            return nonRootNodeIsSelected;
        }

        /// <summary>
        /// Implementation of Cancel is empty since the command isn't cancelable.
        /// </summary>
        public override void Cancel()
        {
            // DisplayNodeInTrackView is not a cancelable command.
        }

        /// <summary>
        /// Opens the track view with the selected nodes.
        /// </summary>
        public override void Execute()
        {
            Scene.Current.OpenTrackView(kTrackViewName, kTrackViewLayoutName, ExplorerSelection.GetSceneNodes(Explorer));
        }
    }
}
