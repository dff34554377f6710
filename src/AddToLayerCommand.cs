/*
 * Moves the current explorer selection into a target layer that is chosen through the Node setter.
 * IsValid and Execute walk the same selection with the same filters. A scene node qualifies when
 * it is not an XRef node, and a layer qualifies when no XRef nodes sit in its hierarchy. Node must
 * be set to a layer before Execute runs. Otherwise mTargetLayer is null and Execute does nothing.
 */
using ExplorerFramework;
using ManagedServices;
using MaxExplorerBindings;

namespace SceneExplorer
{
    //! \brief Concrete INodeTraversalILayer command, add contents to other layer.
    //! \ingroup SceneExplorer
    public class AddToLayerCommand : NodeCommand
    {
        private static readonly string kName;
        private ITraversalILayer mTargetLayer;
        private INodeTraversalNode mTargetLayerNode;

        static AddToLayerCommand()
        {
            kName = SceneExplorerResources.GetResourceManager().GetString("AddToLayerCommandName");
        }

        public AddToLayerCommand()
        {
        }

		#region Generic overrides
		new public static NodeCommand Create()
        {
            return new AddToLayerCommand();
        }
        new public static string GetCommandName()
        {
            return kName;
        }

        //! \name Command Overrides
        //@{
        public override string Name => kName;
        public override bool Cancelable => false;

        //! \brief Validates that the command selected a valid node.
        //! \return true if valid else false.
        public override bool IsValid()
        {
            if (null == Explorer)
                return false;

            // These are the same GetSelectedNodes arguments that Execute uses, so the validity
            // check matches what Execute will act on. It returns true at the first entry that
            // qualifies: a selection holding one XRef node and one plain node is valid.
            var nodes = Explorer.GetSelectedNodes(false, true,true);
            for (var i = 0; i < nodes.Length; ++i)
            {
                switch (nodes[i])
                {
                    case ITraversalINode inode:
                        if (!inode.IsSceneXRefNode())
                            return true;
                        break;
                    case ITraversalILayer ilayer:
                        if (!ilayer.HasSceneXRefNodesInHierarchy())
                            return true;
                        break;
                }
            }
            return false;
        }

        public override void Cancel()
        {
        }
		#endregion

		#region INodeCommand Overrides

		public override TraversalNode Node
		{
			get { return mTargetLayerNode; }
			// Only a layer value updates mTargetLayerNode. Any other value sets mTargetLayer to
			// null, which turns Execute into a no-op.
			set
			{
				var layer = value as ITraversalILayer;
				mTargetLayer = layer;
				if (layer == null)
					return;

				var node = value as INodeTraversalNode;
				mTargetLayerNode = node;
			}
		}
		#endregion

		/// <summary>
		/// Moves the selected nodes and layers into the target layer.
		/// </summary>
		public override unsafe void Execute()
		{
			if (null == mTargetLayer)
				return;

			SceneLayer target = mTargetLayer.GetILayer()->Record;
			foreach (TraversalNode node in Explorer.GetSelectedNodes(false, true, true))
			{
				switch (node)
				{
					// Nodes change layer by having their Record.Layer reassigned, while selected
					// layers are nested by setting their Parent to the target.
					case ITraversalINode inode:
						if (!inode.IsSceneXRefNode())
							inode.GetINode()->Record.Layer = target;
						break;
					case ITraversalILayer ilayer:
						SceneLayer layer = ilayer.GetILayer()->Record;
						// Skipping the target itself stops a selected target layer from being made
						// its own parent.
						if (layer != target && !ilayer.HasSceneXRefNodesInHierarchy())
							layer.Parent = target;
						break;
				}
			}
		}
	}
}
