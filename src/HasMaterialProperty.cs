using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// A class that provides a PropertyDescriptor that corresponds with a value on a Max Object.
    /// </summary>
    public class HasMaterialProperty : INodePropertyDescriptor<Boolean>
    {
        #region Static interface
        /// <summary>
        /// Creates a new instance of the HasMaterialProperty class.
        /// </summary>
        /// <returns>A PropertyDescriptor that provides an instance of the HasMaterialProperty class.
        /// </returns>
        static public PropertyDescriptor Create()
        {
            // No decorator is added: the value is read-only and its setter is empty, so there is
            // nothing to redraw, undo or commit.
            return new HasMaterialProperty();
        }
        /// <summary>
        /// Gets the name to use when displaying the node as a property in the PropertyObject.
        /// </summary>
        /// <returns>The name to use when displaying the node as a property.</returns>
        /// <remarks>This value should be a value from the string table.</remarks>
        static public string GetName()
        {
            // This is the lookup key; the label comes from the "HasMaterialProperty" resource.
            return "Has Material";
        }
        #endregion
        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this property is read-only; otherwise, <c>false</c>.
        /// </value>
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The property is always read-only, so the empty DoINodeSetValue below is never
                // triggered by an edit.
                return true;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="HasMaterialProperty"/> class.
        /// </summary>
        protected HasMaterialProperty()
            : base(HasMaterialProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("HasMaterialProperty"))
        {
        }

        /// <summary>
        /// Does the actual setting of the given value on the given <see cref="INode"/>, 
        /// if that is able.
        /// </summary>
        /// <param name="node">The <see cref="INode"/> on which to set the given value.</param>
        /// <param name="value">The value to set.</param>
        /// <remarks>Override this method to provide an assignment of the given value.</remarks>
        protected unsafe override void DoINodeSetValue(INode* node, Boolean value)
        {
        }

        /// <summary>
        /// Reads the presence of a material of the node.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return null != node->Record.Material;
        }
    }
}
