using System.Text;

using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Command for ungrouping a group node in the Explorer.
    /// </summary>
    public class UnGroupGroupCommand : Command
    {
        /// <summary>
        /// Creates the "UnGroup group" command.
        /// </summary>
        /// <returns></returns>
        public static Command Create()
        {
            // Only the undo wrapper is applied, so ungrouping can be undone but is not decorated
            // for visibility refresh like node selection.
            Command resultCommand = 
                new UndoableCommand(
                new UnGroupGroupCommand());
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
        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("UngroupGroupCommandName");

        /// <summary>
        /// Dissolves the selected groups. Other nodes are left alone.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeGroups(Explorer, head => Scene.Current.Ungroup(head));
        }
    }
}
