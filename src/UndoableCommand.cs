using System.Windows.Forms;

using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// A command that does undo and redo.
    /// </summary>
    public class UndoableCommand : ExplorerFramework.CommandDecoratorAdapter
    {
        /// <summary>
        /// Starts not canceled; only Cancel sets the flag.
        /// </summary>
        public UndoableCommand(ExplorerFramework.Command wrappedCommand) : base(wrappedCommand)
        {
            mCanceled = false;
        }
        /// <summary>
        /// Runs the wrapped command as one host undo entry named after the command; a canceled
        /// run leaves no entry.
        /// </summary>
        public override void Execute()
        {
            Scene.Current.BeginHold();
            base.Execute();
            if (mCanceled)
                Scene.Current.CancelHold();
            else
                Scene.Current.AcceptHold(Name);
        }
        ///<summary>
        ///Called to cancel execution of the command.
        ///</summary>
        public override void Cancel()
        {
            // The flag is set before the wrapped command is told to cancel, so it is already
            // visible during that call.
            mCanceled = true;
            base.Cancel();
        }
        #region Data
        private bool mCanceled;
        #endregion
    }
}
