using System;
using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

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
                        ((IDisposable)mNodeCloneManager).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)mNodeLinkManager).Dispose();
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
