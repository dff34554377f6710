using System.Collections;
using ExplorerFramework;

namespace SceneExplorer
{
  #region SceneExplorerFilterModelConfiguration

  /// <summary>
  /// The saved state of a SceneExplorerFilterModel: which filters are enabled, the named
  /// selection set and the condition filters.
  /// </summary>
  public class SceneExplorerFilterModelConfiguration
  {
    public bool Geometry { get; set; }
    public bool Shape { get; set; }
    public bool Light { get; set; }
    public bool Camera { get; set; }
    public bool Helper { get; set; }
    public bool SpaceWarp { get; set; }
    public bool Group { get; set; }
    public bool Xref { get; set; }
    public bool Bone { get; set; }
    public bool Container { get; set; }
    public bool Frozen { get; set; }
    public bool Hidden { get; set; }
    public NamedSelectionSetFilterItem NamedSelectionSet { get; set; }
    public ConditionFilterModelConfiguration ConditionFilterModel { get; set; }
  }

  #endregion

  #region ConditionFilterModelConfiguration

  /// <summary>
  /// The saved state of a condition filter model; Conditions holds condition items and nested
  /// models, in order.
  /// </summary>
  public class ConditionFilterModelConfiguration
  {
    private readonly ArrayList mConditions = new ArrayList();

    public bool Enabled { get; set; }
    public FilterMode FilterMode { get; set; }
    public ArrayList Conditions { get { return mConditions; } }
  }

  #endregion

  #region ConditionFilterItemConfiguration

  /// <summary>
  /// The saved state of one condition filter; the property is kept by name.
  /// </summary>
  public class ConditionFilterItemConfiguration
  {
    public bool Enabled { get; set; }
    public string Property { get; set; }
    public IComparisonPredicate Comparison { get; set; }
    public object ReferenceValue { get; set; }
  }

  #endregion
}
