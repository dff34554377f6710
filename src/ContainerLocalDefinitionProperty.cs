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
    /// corresponds with the local definition name for 
    /// the target node for when the node is part of 
    /// a 3ds Max container.
    /// </summary>
    public class ContainerLocalDefinitionProperty : INodePropertyDescriptor<string>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ContainerLocalDefinitionProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ContainerLocalDefinitionProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // No decorator is added: the property is read-only, so it needs no redraw, undo or
            // commit handling.
            PropertyDescriptor descriptor = new ContainerLocalDefinitionProperty();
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
            // This key identifies the property; the localized label comes from the
            // "ContainerLocalDefinition" resource.
            return "Container Local Definition";
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this <see cref="ContainerLocalDefinitionProperty"/> 
        /// is read-only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this <see cref="ContainerLocalDefinitionProperty"/> is 
        /// read-only; otherwise, <c>false</c>.
        /// </value>
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The value is always read-only, which makes the empty setter below unreachable
                // through the grid.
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
        /// Initializes a new instance of the <see cref="ContainerLocalDefinitionProperty"/> class.
        /// </summary>
        private ContainerLocalDefinitionProperty()
            : base(ContainerLocalDefinitionProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ContainerLocalDefinition"))
        {
        }

        /// <summary>
        /// Reads the local definition of the node's container; null when the node is no container.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadContainer(container => container.LocalDefinition);
        }
    }
}
