/*
 * Selects, in the current scene, the record behind the explorer node handed to this command.
 * Create wraps it in UpdateDisablingCommand, the outermost layer, so the explorer's updates stay
 * suspended for the whole chain unless it runs on a background thread.
 */
using ExplorerFramework;
using CSharpUtilities;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Command for selecting a node in the Explorer.
    /// </summary>
    public partial class SelectNodeCommand : NodeCommand
    {
        /// <summary>
        /// Creates the "Select node" command.
        /// </summary>
        /// <returns></returns>
        public static Command Create()
        {
            Command resultCommand = new UpdateDisablingCommand(
                new UndoableCommand(new IterativeCommand(new SelectNodeCommand())));
            return resultCommand;
        }

        public override string Name
        {
            get { return kNAME; }
        }

        public override bool Cancelable
        {
            get { return false; }
        }

        public override TraversalNode Node
        {
            get { return mCurrentNode; }
            // The cast throws if the node is not an INodeTraversalNode.
            set { mCurrentNode = (INodeTraversalNode)value; }
        }

        public override void Cancel()
        {
        }


        private static readonly string kNAME = "Select Node";

        /// <summary>
        /// Selects the node in the scene.
        /// </summary>
        public override unsafe void Execute()
        {
            INode* node = mCurrentNode.GetDataNode();
            // A node without a data node is skipped and nothing is selected.
            if (null != node)
            {
                Scene.Current.Select(node->Record);
            }
        }

        private INodeTraversalNode mCurrentNode;
    }
}
