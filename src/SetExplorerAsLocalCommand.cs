using ExplorerFramework;

namespace SceneExplorer
{
  /// <summary>
  /// Changes the selection behavior of the explorer to local selection.
  /// </summary>
  public class SetExplorerAsLocalCommand : Command
  {
    #region Public

    /// <summary>
    /// Gets the Command's name.
    /// </summary>
    public override string Name
    {
      // The name is static, so GetCommandName can return it without creating an instance.
      get { return kName; }
    }

    /// <summary>
    /// Gets the Command's name without the creation of an instance.
    /// </summary>
    /// <returns>The Command's name.</returns>
    public static string GetCommandName()
    {
      return kName;
    }

    /// <summary>
    /// Create a new instance of this Command.
    /// </summary>
    /// <returns>A new instance of this Command.</returns>
    public static Command Create()
    {
      return new SetExplorerAsLocalCommand();
    }

    /// <summary>
    /// A value indicating whether or not this Command is cancelable.
    /// </summary>
    public override bool Cancelable
    {
      // This command cannot be cancelled, which is why Cancel is empty.
      get { return false; }
    }

    /// <summary>
    /// Cancel the Command.
    /// </summary>
    public override void Cancel()
    {
    }

    #endregion

    #region Private

    // Initialize the Command name.
    private static readonly string kName = SceneExplorerResources.GetResourceManager()
                                             .GetString("SetExplorerAsLocalCommandName");

    #endregion

    /// <summary>
    /// Makes the explorer's selection its own.
    /// </summary>
    public override void Execute()
    {
      Explorer.GlobalSelection = false;
    }
  }
}
