/*
 * Declares two public classes, each with no members.
 */
using ExplorerFramework;

namespace SceneExplorer
{
    public class NonFrozenNodePredicate
    {
    }

    public class NonHiddenNodePredicate
    {
    }
}
