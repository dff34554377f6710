using System;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Manages the framework command CreateNamedSelectionCommand and the DeleteNamedSelectionCommand.
    /// </summary>
    public class NamedSelectionSetsHelper : IDisposable
    {
        #region Standard IDisposable Support

        /// <summary>
        /// Constructor.
        /// </summary>
        public NamedSelectionSetsHelper()
        :
            base()
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Implements IDisposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed because all cleanup runs through Dispose(true).
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements IDisposable pattern.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only managed cleanup exists, so nothing happens when called with false.
            if (disposing)
            {
                this.doDispose();
            }
        }

        /// <summary>
        /// Implements IDisposable pattern.
        /// </summary>
        private void doDispose()
        {
            // Nothing is owned yet; the facade is only referenced, never disposed here.
            return;
        }

        #endregion
        #endregion

        /// <summary>
        /// Accessor for the DataFacade.
        /// </summary>
        public DataFacade DataFacade
        {
            get
            {
                return mDataFacade;
            }
            set
            {
                // Null is accepted; the helper does not own the facade it is given.
                mDataFacade = value;
            }
        }

        private DataFacade mDataFacade = null;
    }
}
