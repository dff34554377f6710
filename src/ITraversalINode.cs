using System.Runtime.InteropServices;

namespace SceneExplorer
{
    //! \brief Interface for INode traversal node
    public interface ITraversalINode
    {
        //! \brief Gets the 3ds Max scene INode
        //! \return A pointer to the Max 3ds Max INode object in the scene
        unsafe INode* GetINode();

        //! \brief Gets the name of the scene the node is from
        string SceneName { get; }

        //! \brief Test if this Node is a SceneXRef or SceneXRefProxy.
        //! \note Return false if the node is a regular XRef.
        //! \return True if this is a SceneXRef node, false otherwise
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsSceneXRefNode();

        //! \brief Test if this Node is the RootNode of a SceneXRef-ed scene.
        //! \note Return false if this SceneXRef node is not a SceneXRefProxy.
        //! \return True if this is the RootNode of a SceneXRef-ed scene, false otherwise (e.g. if this node is a proxy)
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsRootNode();
    }
}
