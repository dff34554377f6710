using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// A read-only string for the container's source definition, created without decorators.
	/// </summary>
	public class ContainerSourceDefinitionProperty : INodePropertyDescriptor<System.String>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// Don't apply any decorators because this property is read-only
			// and we don't support undo/redo or notification for read-only
			// properties.
			return new ContainerSourceDefinitionProperty();
		}

		public static string GetName()
		{
			// This is the internal key; the visible label is looked up under the resource key
			// ContainerSourceDefinition.
			return "Container Source Definition";
		}

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		private ContainerSourceDefinitionProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerSourceDefinition")) {}

		/// <summary>
		/// This does nothing because the property is read-only, so an edit would never reach it.
		/// </summary>
		protected override unsafe void DoINodeSetValue(INode* _pINode, System.String value)
		{
		}
	}
}
