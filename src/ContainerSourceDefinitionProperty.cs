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
    /// corresponds with the source definition name for 
    /// the target node for when the node is part of 
    /// a 3ds Max container.
    /// </summary>
    public class ContainerSourceDefinitionProperty : INodePropertyDescriptor<string>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ContainerSourceDefinitionProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ContainerSourceDefinitionProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // The descriptor is returned undecorated because the value cannot be edited.
            PropertyDescriptor descriptor = new ContainerSourceDefinitionProperty();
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
            // This is the lookup name; the visible text comes from the "ContainerSourceDefinition"
            // resource.
            return "Container Source Definition";
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this <see cref="ContainerSourceDefinitionProperty"/> 
        /// is read-only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this <see cref="ContainerSourceDefinitionProperty"/> is 
        /// read-only; otherwise, <c>false</c>.
        /// </value>
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The property is always read-only, matching the empty DoINodeSetValue.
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
        /// Initializes a new instance of the <see cref="ContainerSourceDefinitionProperty"/> class.
        /// </summary>
        private ContainerSourceDefinitionProperty()
            : base(ContainerSourceDefinitionProperty.GetName(),
            SceneExplorerResources.GetResourceManager().GetString("ContainerSourceDefinition"))
        {
        }

        /// <summary>
        /// Reads the source definition of the node's container; null when the node is no container.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadContainer(container => container.SourceDefinition);
        }
    }
}
