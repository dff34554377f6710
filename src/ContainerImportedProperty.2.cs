using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// A read-only string showing what the container inherits; its setter does nothing.
	/// </summary>
	public class ContainerImportedProperty : INodePropertyDescriptor<System.String>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// It is wrapped in a hold-accept decorator but not in an undo or redraw decorator,
			// since it cannot be edited.
			return new MaxExplorerBindings.HoldAcceptPropertyDecorator(new ContainerImportedProperty());
		}

		public static string GetName()
		{
			// This internal name stays fixed, while the display name comes from resources and may
			// be localised.
			return "Container Inherited";
		}

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		private ContainerImportedProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerInherited")) {}

		/// <summary>
		/// This is empty because the property is read-only; the override only satisfies the base
		/// class.
		/// </summary>
		protected override unsafe void DoINodeSetValue(INode* _pINode, System.String value)
		{
		}
	}
}
