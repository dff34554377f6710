using System;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;
using System.Collections.Generic;

namespace SceneExplorer
{
    /// Paste a copy of the clipboard contents. This provides the "paste" functionality 
    /// in the extension hooked up to the Edit|Paste command ID
    /// @internalref SceneExplorer::PasteINodesCommand
    public partial class PasteINodesCommand : BasePasteNodesCommand, IDisposable
    {
        /// <summary>
        /// Wrapped in UndoableCommand so that a paste can be undone.
        /// </summary>
        public static Command Create()
        {
            return new UndoableCommand(new PasteINodesCommand());
        }

        private PasteINodesCommand()
        {
            mNodeLinkManager = new GlobalNodeLinkManager();
            mNodeCloneManager = new ClonedINodeManager();
        }

        private static readonly string kName = SceneExplorerResources.GetString("PasteINodesCommandName");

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
        /// Valid with nodes on the clipboard and a scene node to paste them under.
        /// </summary>
        public override bool IsValid()
        {
            ExplorerNodesClipData data = ExplorerNodesClipboard.GetData();
            return null != data && 0 < data.Nodes.Count && Node is INodeTraversalNode;
        }

        /// <summary>
        /// Moves the clipboard's nodes under the target node as they were: a node whose parent is
        /// on the clipboard too stays under that parent. A copy clip pastes clones of them.
        /// </summary>
        public override unsafe void Execute()
        {
            INode* parent = ((INodeTraversalNode)Node).GetDataNode();
            ExplorerNodesClipData data = ExplorerNodesClipboard.GetData();
            Dictionary<TraversalNode, IntPtr> pasted = new Dictionary<TraversalNode, IntPtr>();
            foreach (INodeTraversalNode node in data.Nodes)
            {
                INode* child = node.GetDataNode();
                if (null != parent && null != child)
                {
                    pasted[node] = (IntPtr)(data.IsCopy ? mNodeCloneManager.Clone(child) : child);
                }
            }
            foreach (KeyValuePair<TraversalNode, IntPtr> entry in pasted)
            {
                IntPtr pastedParent;
                if (null == entry.Key.ParentNode || !pasted.TryGetValue(entry.Key.ParentNode, out pastedParent))
                    pastedParent = (IntPtr)parent;
                mNodeLinkManager.Link((INode*)entry.Value, (INode*)pastedParent);
            }
        }

        public void InternalDispose()
        {
        }

        /// <summary>
        /// The nested finally blocks make both managers get disposed even when InternalDispose or
        /// the first Dispose throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    InternalDispose();
                }
                finally
                {
                    try
                    {
                        mNodeCloneManager.Dispose();
                    }
                    finally
                    {
                        mNodeLinkManager.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Sealed so that subclasses extend the cleanup through Dispose(bool) instead.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Member Data
        private readonly IGlobalNodeLinkManager mNodeLinkManager;
        private readonly ClonedINodeManager mNodeCloneManager;
        #endregion
    }
}
