using System.ComponentModel;
using System.Linq;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that 
    /// corresponds with whether the the target node is overridden 
    /// by  a 3ds Max container.
    /// </summary>
    public class ContainerOverrideProperty : INodePropertyDescriptor<bool>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ContainerOverrideProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ContainerOverrideProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // The order of the layers matters: undo wraps the bare property and redraw wraps the
            // undo layer, so the redraw follows the recorded change.
            RedrawPropertyDecorator redrawPropertyDecorator =
                new RedrawPropertyDecorator(
                    UndoablePropertyDecorator.Create(new ContainerOverrideProperty()));

            // The descriptor is exposed only as the base PropertyDescriptor.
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
            // This key is separate from the displayed label, which comes from the
            // "ContainerOverride" resource.
            return "Container Override";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerOverrideProperty"/> class.
        /// </summary>
        private ContainerOverrideProperty()
            : base(ContainerOverrideProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ContainerOverride"))
        {
        }

        /// <summary>
        /// Reads the override state of the node's container; null when the node is no container.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadContainer(container => container.Override);
        }

        /// <summary>
        /// Sets the override state of the node's container; a node that is no container is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, bool value)
        {
            node->Record.ChangeContainer(container => container.Override = value);
        }
    }
}
