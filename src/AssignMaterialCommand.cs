/*
 * Copies the material of one target node onto each node of a collection. Create wraps the command
 * so that it runs undoably, redraws the viewport and is driven through the node-collection
 * adapter. The caller sets Node and NodeCollection before Execute. Execute resolves each explorer
 * entry to its scene node and skips any entry that resolves to null.
 */
using System.Collections.Generic;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    //! \brief Assign material to node collection
    //!
    //! \ingroup SceneExplorer
    public class AssignMaterialCommand : NodeCollectionCommand
    {
        private static readonly string kName;
        private TraversalNode mTargetNode;
        private ICollection<TraversalNode> mNodeCollection;

        static AssignMaterialCommand()
        {
            kName = SceneExplorerResources.GetString("AssignMaterialCommandName");
        }

        private AssignMaterialCommand()
        {
            mTargetNode = null;
            mNodeCollection = null;
        }

		#region Generic overrides
        new public static NodeCommand Create()
        {
			// The wrapping order, innermost first, is undo, then viewport redraw, then the
			// collection adapter. Create returns the adapter, not the AssignMaterialCommand
			// itself.
			return new NodeCollectionCommandAdapter(new RedrawViewportCommand(new UndoableCommand(new AssignMaterialCommand()), true));
        }

		#endregion

		#region INodeCommand overrides

		//! \name NodeCommand Overrides
		//@{                
		public override string Name => kName;
        public override bool Cancelable => false;

        public override void Cancel()
        {
        }
		//@}
		#endregion

		#region INodeCollectionCommand overrides

		//! \name NodeCollectionCommand Overrides
		//@{    
		public override TraversalNode Node
		{
			get { return mTargetNode; }
			set { mTargetNode = value; }
		}

		public override ICollection<TraversalNode> NodeCollection
		{
			get { return mNodeCollection; }
			set { mNodeCollection = value; }
		}
		//@}
		#endregion

        /// <summary>
        /// Assigns the target node's material to every node of the collection.
        /// </summary>
        public override unsafe void Execute()
        {
            INode* targetNode = ExplorerSelection.GetDataNode(mTargetNode);
            // An entry that does not resolve to a scene node gives a null material, so the check
            // below handles it the same way.
            string material = (null == targetNode) ? null : targetNode->Record.Material;

            // A target without a material has nothing to assign.
            if (null == material || null == mNodeCollection)
                return;

            // The target is not excluded, so if it appears in the collection it simply receives
            // its own material again.
            foreach (TraversalNode node in mNodeCollection)
            {
                INode* dataNode = ExplorerSelection.GetDataNode(node);
                if (null != dataNode)
                    dataNode->Record.Material = material;
            }
        }
    }
}
