/*
 * Walks a scene node's children by index, turning each child pointer into a traversal node through
 * a builder delegate. The one-argument constructor's builder makes plain INodeTraversalNode
 * wrappers. The child count and the child pointer come from two virtual methods, so a subclass can
 * enumerate a different child set while MoveNext keeps the index logic.
 */
using System.Collections;
using System.Collections.Generic;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Enumerates the children of a scene node as traversal nodes made by a builder.
    /// </summary>
    unsafe class INodeChildEnumerator : IEnumerator<TraversalNode>
    {
        private readonly INode* mParent;
        private readonly TraversalNodeBuilder mBuilder;
        /// <summary>
        /// Starts before the first child, so the first MoveNext lands on index 0.
        /// </summary>
        private int mIndex = -1;
        private TraversalNode mCurrent;

        public INodeChildEnumerator(INode* parent)
            : this(parent, node => new INodeTraversalNode(node))
        {
        }

        public INodeChildEnumerator(INode* parent, TraversalNodeBuilder builder)
        {
            mParent = parent;
            mBuilder = builder;
        }

        protected INode* GetParentNode()
        {
            return mParent;
        }

        /// <summary>
        /// Get the child count.
        /// </summary>
        protected virtual int GetChildCount()
        {
            return mParent->Record.Children.Count;
        }

        /// <summary>
        /// Get the child node at the given index.
        /// </summary>
        protected virtual INode* GetChildNode(int index)
        {
            return mParent->Record.Children[index].Native;
        }

        public TraversalNode Current { get { return mCurrent; } }

        object IEnumerator.Current { get { return mCurrent; } }

        public bool MoveNext()
        {
            // The count is re-read on each call: with three children, indexes 0, 1 and 2 succeed,
            // and the fourth call reaches 3 and returns false.
            if (++mIndex >= GetChildCount())
                return false;
            mCurrent = mBuilder(GetChildNode(mIndex));
            return true;
        }

        public void Reset()
        {
            // Returns to before the first child, so the next MoveNext starts again at index 0.
            mIndex = -1;
            mCurrent = null;
        }

        public void Dispose()
        {
        }
    }
}
