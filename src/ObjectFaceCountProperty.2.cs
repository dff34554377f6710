using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// Shows the face count of the node's object; it is a value computed from the geometry and
	/// cannot be edited.
	/// </summary>
	public class ObjectFaceCountProperty : INodePropertyDescriptor<System.UInt32>
	{
		/// <summary>
		/// Creates the property.
		/// </summary>
		/// <returns>A created property.</returns>
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			System.ComponentModel.PropertyDescriptor property;

			// Don't apply any decorators because this property is read-only
			// and we don't support undo/redo or notification for read-only
			// properties.
			property = new ObjectFaceCountProperty();

			return property;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <returns>Name of the property.</returns>
		public static string GetName()
		{
			// The internal name is "Faces", which differs from the class name, so lookups by name
			// must use this string.
			return "Faces";
		}

		/// <summary>
		/// Gets whether the property can be changed by the user.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		protected ObjectFaceCountProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ObjectFaceCountProperty")) { }

		/// <summary>
		/// Sets the value of the property on the specific scene element.
		/// </summary>
		/// <param name="_pINode">The scene element on which to set the value.</param>
		/// <param name="_value">The new value for the property.</param>
		/// <remarks>No work is done in DoINodeSetValue because this property isn't
		/// settable by the user.  It's just informational.</remarks>
		protected override unsafe void DoINodeSetValue(INode* _pINode, UInt32 _value)
		{
		}
	}
}
