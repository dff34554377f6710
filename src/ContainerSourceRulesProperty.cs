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
    /// corresponds with the source rules for 
    /// the target node for when the node is part of 
    /// a 3ds Max container.
    /// </summary>
    public class ContainerSourceRulesProperty : INodePropertyDescriptor<string>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ContainerSourceRulesProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ContainerSourceRulesProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // The hold/accept decorator is the only wrapper here, even though the property is
            // read-only; there is no redraw or undo layer.
            PropertyDescriptor descriptor = 
                new HoldAcceptPropertyDecorator(new ContainerSourceRulesProperty());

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
            // This is the lookup key; the label comes from the "ContainerSourceRules" resource.
            return "Container Source Rules";
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this <see cref="ContainerSourceRulesProperty"/> 
        /// is read-only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this <see cref="ContainerSourceRulesProperty"/> is 
        /// read-only; otherwise, <c>false</c>.
        /// </value>
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The property is always read-only, so grid edits never reach the empty setter.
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
        /// Initializes a new instance of the <see cref="ContainerSourceRulesProperty"/> class.
        /// </summary>
        private ContainerSourceRulesProperty()
            : base(ContainerSourceRulesProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ContainerSourceRules"))
        {
        }

        /// <summary>
        /// Reads the source rules of the node's container; null when the node is no container.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadContainer(container => container.SourceRules);
        }
    }
}
