using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// A read-only string for the container's local definition, created without decorators.
	/// </summary>
	public class ContainerLocalDefinitionProperty : INodePropertyDescriptor<System.String>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// Don't apply any decorators because this property is read-only
			// and we don't support undo/redo or notification for read-only
			// properties.
			return new ContainerLocalDefinitionProperty();
		}

		public static string GetName()
		{
			// This is the internal key; the visible label is looked up under the resource key
			// ContainerLocalDefinition.
			return "Container Local Definition";
		}

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		private ContainerLocalDefinitionProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerLocalDefinition")) {}

		/// <summary>
		/// This does nothing because the property is read-only, so an edit would never reach it.
		/// </summary>
		protected override unsafe void DoINodeSetValue(INode* _pINode, System.String value)
		{
		}
	}
}
