using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using ExplorerFramework;

namespace SceneExplorer
{
	/// <summary>
	/// Read-only source rules, yet wrapped in a hold-accept decorator the same way
	/// ContainerImportedProperty is.
	/// </summary>
	public class ContainerSourceRulesProperty : INodePropertyDescriptor<System.String>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			return new MaxExplorerBindings.HoldAcceptPropertyDecorator(new ContainerSourceRulesProperty());
		}

		public static string GetName()
		{
			// This is the internal key; the visible label is looked up under the resource key
			// ContainerSourceRules.
			return "Container Source Rules";
		}

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		private ContainerSourceRulesProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerSourceRules")) {}

		/// <summary>
		/// The setter is empty since the value cannot be edited from the grid.
		/// </summary>
		protected override unsafe void DoINodeSetValue(INode* _pINode, System.String value)
		{
		}
	}
}
