using System.Collections.Generic;
using ExplorerFramework;

namespace SceneExplorer
{
  #region UntrackedINodeAndSceneXRefTraversal

  /// <summary>
  /// An IItemTraversal derived class that constructs an ItemTree consisting of 
  /// UntrackedINodeTraversalNode instances, nodes are only added to the collection based on 
  /// whether or not the FilterProtocol its FilterRegistry's filter returns false
  /// to ShouldFilter.
  /// </summary>
  public class UntrackedINodeAndSceneXRefTraversal : INodeTraversalBase
  {
    #region Protected

    /// <summary>
    /// Encapsulates implementation specific INode enumeration methods with iterator
    /// semantics, to be provided by derived classes.
    /// </summary>
    protected unsafe override IEnumerator<TraversalNode> GetChildEnumerator(INode* parent)
    {
      // Children come from INodeAndSceneXRefEnumerator, which also covers scene xrefs, and each
      // child is wrapped as an UntrackedINodeTraversalNode.
      return new INodeAndSceneXRefEnumerator(parent, UntrackedINodeTraversalNode.Create);
    }

    #endregion
  }

  #endregion UntrackedINodeAndSceneXRefTraversal
}
