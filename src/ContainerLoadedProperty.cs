using System.ComponentModel;
using System.Linq;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that 
    /// corresponds with whether the the target node 
    /// is part of a 3ds Max container that is loaded.
    /// </summary>
    public class ContainerLoadedProperty : INodePropertyDescriptor<bool>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ContainerLoadedProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ContainerLoadedProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // The redraw decorator wraps the descriptor with no undo layer, so changes to this
            // value refresh the viewports but are not recorded for undo.
            RedrawPropertyDecorator redrawPropertyDecorator =
                new RedrawPropertyDecorator(new ContainerLoadedProperty());

            // The variable is typed as PropertyDescriptor so that callers see only the base type.
            PropertyDescriptor descriptor = redrawPropertyDecorator;
            return descriptor;
        }

        /// <summary>
        /// Gets the name to use when displaying 
        /// the node as a property in the 
        /// <see cref="PropertyObject"/>.
        /// </summary>
        /// <returns>The name to use when 
        /// displaying the node as a property.</returns>
        /// <remarks>This value should be a value 
        /// from the string table.</remarks>
        static public string GetName()
        {
            // This is the lookup name; the displayed label is read from the "ContainerLoaded"
            // resource.
            return "Container Loaded";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerLoadedProperty"/> class.
        /// </summary>
        private ContainerLoadedProperty()
            : base(ContainerLoadedProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ContainerLoaded"))
        {
        }

        /// <summary>
        /// Reads the loaded state of the node's container; null when the node is no container.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadContainer(container => container.Loaded);
        }

        /// <summary>
        /// Sets the loaded state of the node's container; a node that is no container is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, bool value)
        {
            node->Record.ChangeContainer(container => container.Loaded = value);
        }
    }
}
