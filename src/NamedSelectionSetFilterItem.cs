using System.Collections.Generic;
using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
  #region NamedSelectionSetFilterItem

  /// <summary>
  /// A filter item matching the nodes of one named selection set of the scene.
  /// </summary>
  public class NamedSelectionSetFilterItem : FilterItem
  {
    /// <summary>
    /// Gets or sets the name of the selection set.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// A node matches when its scene node is in the set; no node matches a set that is gone.
    /// </summary>
    public override unsafe bool IsMatch(TraversalNode node)
    {
      INode* dataNode = ExplorerSelection.GetDataNode(node);
      List<SceneNode> members;

      return null != dataNode && null != Name &&
        Scene.Current.NamedSelectionSets.TryGetValue(Name, out members) && members.Contains(dataNode->Record);
    }
  }

  #endregion
}
