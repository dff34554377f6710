using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that 
    /// corresponds with whether the the target node is inherited 
    /// by a 3ds Max container.
    /// </summary>
    public class ContainerImportedProperty : INodePropertyDescriptor<string>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ContainerImportedProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ContainerImportedProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // Only the hold/accept decorator wraps this descriptor; it has no redraw or undo
            // wrapper, since the property is read-only and its setter does nothing.
            PropertyDescriptor descriptor = 
                new HoldAcceptPropertyDecorator(new ContainerImportedProperty());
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
            // This fixed string is the property name used for lookup; the visible label comes from
            // the "ContainerInherited" resource.
            return "Container Inherited";
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this <see cref="ContainerImportedProperty"/> 
        /// is read-only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this <see cref="ContainerImportedProperty"/> is 
        /// read-only; otherwise, <c>false</c>.
        /// </value>
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The value is always read-only, so the grid never offers an edit and
                // DoINodeSetValue is never reached through an edit.
                return true;
            }
        }

        /// <summary>
        /// Method that will set the displayed property's value to 
        /// the node value.
        /// </summary>
        /// <param name="_pINode">INode which to sets its display 
        /// property value.</param>
        /// <param name="value">Value to which to set the displayed 
        /// property value for the node.</param>
        protected unsafe override void DoINodeSetValue(INode* _pINode, string value)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerImportedProperty"/> class.
        /// </summary>
        private ContainerImportedProperty()
            : base(ContainerImportedProperty.GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerInherited"))
        {
        }

        /// <summary>
        /// Reads the definition the node's container inherits; null when the node is no container.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadContainer(container => container.Inherited);
        }
    }
}
