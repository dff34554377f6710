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
    /// is part of a 3ds Max container that has been opened.
    /// </summary>
    public class ContainerOpenProperty : INodePropertyDescriptor<bool>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ContainerOpenProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ContainerOpenProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // This wraps the descriptor in redraw only, so an open-state change refreshes the
            // display without adding an undo record.
            RedrawPropertyDecorator redrawPropertyDecorator =
                new RedrawPropertyDecorator(new ContainerOpenProperty());

            // The descriptor is returned as the base type so callers cannot rely on the decorator
            // type.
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
            // This is the lookup name; the label shown is taken from the "ContainerOpen" resource.
            return "Container Open";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerOpenProperty"/> class.
        /// </summary>
        private ContainerOpenProperty()
            : base(ContainerOpenProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ContainerOpen"))
        {
        }

        /// <summary>
        /// Reads the open state of the node's container; null when the node is no container.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadContainer(container => container.Open);
        }

        /// <summary>
        /// Sets the open state of the node's container; a node that is no container is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, bool value)
        {
            node->Record.ChangeContainer(container => container.Open = value);
        }
    }
}
