using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
  /// <summary>
  /// Sets the Active Layer as the Parent Layer.
  /// </summary>
  public class SetActiveLayerAsParentLayerCommand : Command
  {
    #region Public

    /// <summary>
    /// Gets the Command's name.
    /// </summary>
    public override string Name
    {
      get { return mName; }
    }
    private string mName = null;

    /// <summary>
    /// Gets the Command's name.
    /// </summary>
    /// <returns>The Command's name.</returns>
    public string GetCommandName()
    {
      return mName;
    }

    /// <summary>
    /// Create a new instance of this Command.
    /// </summary>
    /// <returns>A new instance of this Command.</returns>
    public static Command Create()
    {
      return new SetActiveLayerAsParentLayerCommand();
    }

    /// <summary>
    /// A value indicating whether or not this Command is cancelable.
    /// </summary>
    public override bool Cancelable
    {
      get { return true; }
    }

    /// <summary>
    /// Check to see if the command is enabled.
    /// </summary>
    public override bool IsValid()
    {
      // Without a resolved action item, the command reports itself as invalid.
      if (null != mActionItem)
      {
        return mActionItem.IsEnabled();
      }

      return false;
    }

    /// <summary>
    /// Execute the Command.
    /// </summary>
    public override void Execute()
    {
      // Execute does nothing when no action item was resolved, so it is safe to call after IsValid
      // returns false.
      if (null != mActionItem)
      {
        mActionItem.Execute();
      }
    }

    /// <summary>
    /// Cancel the Command.
    /// </summary>
    public override void Cancel()
    {
    }

    #endregion

    #region Private

    /// <summary>
    /// Hide the default constructor.
    /// </summary>
    private SetActiveLayerAsParentLayerCommand()
    {
      mName = SceneExplorerResources.GetResourceManager().GetString("SetActiveLayerAsParentLayerCommandName");
      // The action is resolved once at construction, and the result may be null, which the callers
      // above check for.
      mActionItem = MaxActionItemResolver.ResolveMacroItem("SceneExplorerSetActiveLayerAsParentLayer",
        "Layers", false);
    }

    private MaxActionItem mActionItem;

    #endregion
  }
}
