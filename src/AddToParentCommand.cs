using ExplorerFramework;
using ManagedServices;
using MaxExplorerBindings;

namespace SceneExplorer
{
    //! \brief Command to add the current selection to its parent.
    //! \ingroup SceneExplorer
    public class AddToParentCommand : Command
    {
        private string mName;
        private MaxActionItem mActionItem;

        private AddToParentCommand()
        {
            mName = SceneExplorerResources.GetResourceManager().GetString("AddToParentCommandName");
            // The macro item is looked up once, at construction, and may be null; IsValid and
            // Execute both allow for this.
            mActionItem = MaxActionItemResolver.ResolveMacroItem("SceneExplorerParentNode", "Layers", false);
        }

		#region Generic overrides
		new public static Command Create()
        {
            return new AddToParentCommand();
        }
        new public string GetCommandName()
        {
            return mName;
        }

        //! \name Command Overrides
        //@{
        public override string Name => mName;
        public override bool Cancelable => true;

        //! \brief Validates that the command selected a valid node.
        //! \return true if valid else false.
        public override bool IsValid()
        {
			// With no macro item the command is disabled; otherwise the action decides whether it
			// is enabled.
			return null != mActionItem && mActionItem.IsEnabled();
		}

        public override void Execute()
        {
			mActionItem?.Execute();
        }

        public override void Cancel()
        {
        }
        #endregion
    }
}
