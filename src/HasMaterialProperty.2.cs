using System;
using System.Text;
using System.ComponentModel;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// Gives the absence or presence of a Material on a node
	/// </summary>
	public class HasMaterialProperty : INodePropertyDescriptor<System.Boolean>
	{
		/// <summary>
		/// This is only informational; materials are assigned elsewhere, not through this property.
		/// </summary>
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// Don't apply any decorators because this property is read-only
			// and we don't support undo/redo or notification for read-only
			// properties.
			return new HasMaterialProperty();
		}

		public static string GetName()
		{
			// This is the internal key; the visible label uses the resource key
			// HasMaterialProperty.
			return "Has Material";
		}

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		protected HasMaterialProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("HasMaterialProperty")) { }

		/// <summary>
		/// This is empty by design, because the grid never calls it for a read-only property.
		/// </summary>
		protected override unsafe void DoINodeSetValue(INode* node, System.Boolean value)
		{
		}
	}
}
