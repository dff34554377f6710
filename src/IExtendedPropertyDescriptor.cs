using System.Runtime.InteropServices;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Defines the location where a property override is performed
    /// </summary>
    public enum PropTypeOverride
    {
        /// <summary>
        /// Display, Motion and Render name the property groups whose values a layer can override on
        /// a node.
        /// </summary>
        Display,
        Motion,
        Render
    };

    //! \brief Interface for a prop value on a traversal node
    public interface IExtendedPropertyDescriptor
    {
        //! \brief Test if this node is overridden by a layer
        //! \param component The node
        //! \return true if overridden, false otherwise
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsOverriddenByLayer(TraversalNode component);

        //! \brief Test if this node supports applying override to a layer
        //! \param component The node
        //! \return true if op mod is supported, false otherwise
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAvailableOnTraversalNode(TraversalNode component);

        //! \brief Test if this node supports applying overriding to a layer
        //! \return true if op mod is supported, false otherwise
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAvailableOnILayer();

        //! \brief Test if this node supports applying overriding to a traversal node
        //! \returns true if op mod is supported, false otherwise
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAvailableOnINode();
    }
}
