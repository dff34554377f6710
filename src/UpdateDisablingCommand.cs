using ExplorerFramework;

using CSharpUtilities;

namespace SceneExplorer
{
    /// <summary>
    /// Decorates any command class to refresh itself when the explorer visibility changes.
    /// </summary>
    public class UpdateDisablingCommand : CommandDecoratorAdapter
    {
        public UpdateDisablingCommand(Command wrapped)
            : base(wrapped)
        {
        }

        /// <summary>
        /// Runs the wrapped command with the explorer's updates suspended, unless it runs on a
        /// background thread, which leaves the explorer alone.
        /// </summary>
        public override void Execute()
        {
            Explorer explorer = IsThreaded() ? null : Explorer;
            if (null != explorer)
                explorer.SuspendUpdates();
            try
            {
                base.Execute();
            }
            finally
            {
                if (null != explorer)
                    explorer.ResumeUpdates();
            }
        }

        /// <summary>
        /// Reports true only when called on a background thread; the foreground UI thread returns
        /// false.
        /// </summary>
        private bool IsThreaded()
        {
            return System.Threading.Thread.CurrentThread.IsBackground;
        }
    }

}
