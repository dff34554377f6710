/*
 * Traversal node for a scene node whose name can be edited, since IsNameReadonly always returns
 * false.
 */
using System.Runtime.InteropServices;

namespace SceneExplorer
{
    public class TraversalSceneNode : TraversalBaseNode
    {
        public unsafe TraversalSceneNode(INode* pNode)
            : base(pNode)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool IsNameReadonly()
        {
            return (false);    // Readonly = false for the <Scene> node
        }
    }
}
