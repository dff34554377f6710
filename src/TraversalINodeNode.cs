using System.Runtime.InteropServices;

namespace SceneExplorer
{
    //! \brief A scene node in the layer tree
    public class TraversalINodeNode : TraversalBaseNode, ITraversalINode
    {
        public unsafe TraversalINodeNode(INode* pNode)
            : base(pNode)
        {
        }

        public unsafe INode* GetINode()
        {
            return GetDataNode();
        }

        //! \brief The xref'd scene the node comes from, else the scene's own file
        public unsafe string SceneName
        {
            get { return GetINode()->Record.XRefScene ?? ManagedServices.Scene.Current.FileName; }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSceneXRefNode()
        {
            return GetINode()->Record.IsSceneXRef;
        }

        //! \brief The root of an xref'd scene hangs under no parent of its own
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsRootNode()
        {
            ManagedServices.SceneNode node = GetINode()->Record;
            return node.IsRoot || (node.IsSceneXRef && null == node.Parent);
        }
    }
}
