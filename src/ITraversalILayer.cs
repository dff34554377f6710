using System.Runtime.InteropServices;

namespace SceneExplorer
{
    //! \brief Interface for ILayer traversal node
    public interface ITraversalILayer
    {
        //! \brief Gets the layer
        //! \return A pointer to the Layer (ILayer) object
        unsafe ILayerEx* GetILayer();

        //! \brief The active layer is the one that is current. The active layer is never hidden.
        void SetActive();

        //! \brief Test if this layer is the current layer.
        //! \return True if this is the active (current) layer, false otherwise
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsActive();

        //! \brief Returns True if any node in the layer hierarchy has SceneXRefs of type ANYXREFPROXY_TYPE
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasSceneXRefNodesInHierarchy();

        //! \brief Gets the name of the scene the node is from
        string SceneName { get; }
    }
}
