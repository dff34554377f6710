using System.Collections.Generic;
using ExplorerFramework;

namespace SceneExplorer
{
  #region UntrackedINodeTraversal

  /// <summary>
  /// An IItemTraversal derived class that constructs an ItemTree consisting of 
  /// UntrackedINodeTraversalNode instances, nodes are only added to the collection based on 
  /// whether or not the FilterProtocol its FilterRegistry's filter returns false
  /// to ShouldFilter.
  /// </summary>
  public class UntrackedINodeTraversal : INodeTraversalBase
  {
    #region Protected

    /// <summary>
    /// Encapsulates implementation specific INode enumeration methods with iterator
    /// semantics, to be provided by derived classes.
    /// </summary>
    protected unsafe override IEnumerator<TraversalNode> GetChildEnumerator(INode* parent)
    {
      // Only the direct node children are enumerated here; unlike the xref traversal, scene xrefs
      // are not included.
      return new INodeChildEnumerator(parent, UntrackedINodeTraversalNode.Create);
    }

    #endregion
  }

  #endregion UntrackedINodeTraversal
}
