using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides <see cref="PropertyDescriptor"/> that corresponds with a value on a Max INode.
    /// </summary>
    public class ObjectFaceCountProperty : INodePropertyDescriptor<uint>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="ObjectFaceCountProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="ObjectFaceCountProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // The descriptor is undecorated because the face count is read-only.
            PropertyDescriptor descriptor = new ObjectFaceCountProperty();
            return descriptor;
        }

        /// <summary>
        /// Gets the name to use for the property when 
        /// displayed by the property grid.
        /// </summary>
        /// <returns>The name to use for the property when 
        /// displayed by the property grid.</returns>
        static public string GetName()
        {
            // This short key is the lookup name; the displayed label comes from the
            // "ObjectFaceCountProperty" resource.
            return "Faces";
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this <see cref="ObjectFaceCountProperty"/> 
        /// is read-only.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this <see cref="ObjectFaceCountProperty"/> is read-only; 
        /// otherwise, <c>false</c>.
        /// </value>
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The value is always read-only, so the empty DoINodeSetValue is never reached
                // through the grid.
                return true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectFaceCountProperty"/> class.
        /// </summary>
        protected ObjectFaceCountProperty()
            : base(ObjectFaceCountProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ObjectFaceCountProperty"))
        {
        }

        /// <summary>
        /// Does the actual setting of the given value on the given 
        /// <see cref="INode"/>, if that is able.
        /// </summary>
        /// <param name="_pINode">The <see cref="INode"/> on which to set the given value.
        /// </param>
        /// <param name="_value">The value to set.</param>
        /// <remarks>Override this method to provide 
        /// an assignment of the given value.</remarks>
        protected unsafe override void DoINodeSetValue(INode* _pINode, uint _value)
        {
        }

        /// <summary>
        /// Reads the face count of the object of the node.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return (uint)node->Record.FaceCount;
        }
    }
}
