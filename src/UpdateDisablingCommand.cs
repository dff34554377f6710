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
        /// Reports true only when called on a background thread; the foreground UI thread returns
        /// false.
        /// </summary>
        private bool IsThreaded()
        {
            return System.Threading.Thread.CurrentThread.IsBackground;
        }
    }

}
