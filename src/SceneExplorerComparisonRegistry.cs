using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
  #region Comparisons

  #region SceneExplorerComparisonRegistry

  /// <summary>
  /// A SceneExplorerComparisonRegistry supports comparisons based on rank and 
  /// type in addition to the base ComparisonRegistry registrations.
  /// </summary>
  public class SceneExplorerComparisonRegistry : ComparisonRegistry
  {
    #region SceneExplorerRegistry

    /// <summary>
    /// Get the default SceneExplorerComparisonRegistry.
    /// </summary>
    public static SceneExplorerComparisonRegistry SceneExplorerRegistry
    {
      get { return sSceneExplorerRegistry; }
    }

    #endregion

    #region Private

    /// <summary>
    /// A constructor which avoids a reference to the non-default constructor
    /// which prevents BeforeFieldInit and thereby avoiding a problem where 
    /// sSceneExplorerRegistry may still be unintitialized due to the constructor
    /// deferencing the instance of the singleton.
    /// </summary>
    private static SceneExplorerComparisonRegistry sSceneExplorerRegistry;
    /// <summary>
    /// An explicit static constructor removes BeforeFieldInit, so the singleton is created on first
    /// access of the type rather than at a time the runtime chooses.
    /// </summary>
    static SceneExplorerComparisonRegistry()
    {
      sSceneExplorerRegistry = new SceneExplorerComparisonRegistry();
    }

    /// <summary>
    /// Register the default and all SceneExplorer specific comparisons
    /// </summary>
    private SceneExplorerComparisonRegistry() : base()
    {
      // Defaults are registered first so the scene-specific registrations follow them; changing
      // this order could change which registration wins for a shared type.
      RegisterDefaultComparisons();
      RegisterSceneExplorerComparisons();
    }

    /// <summary>
    /// Register all SceneExplorer specific comparisons
    /// </summary>
    private void RegisterSceneExplorerComparisons()
    {
      // SceneExplorer comparisons
      IComparisonPredicate[] comparisons
        = new IComparisonPredicate[] { new EqualityComparison(), new NotEqualsComparison() };
      // ObjectType and ManagedShadowType only support equality and inequality, because ordering
      // comparisons have no meaning for these kinds.
      Register(typeof(ObjectType), comparisons);
      // The same predicate array instances are shared by both type registrations.
      Register(typeof(ManagedShadowType), comparisons);
    }

    #endregion
  }

  #endregion

  #endregion
}
