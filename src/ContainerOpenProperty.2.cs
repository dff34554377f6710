using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// An editable container flag that redraws on change but has no undo decorator, unlike
	/// ContainerOverrideProperty.
	/// </summary>
	public class ContainerOpenProperty : INodePropertyDescriptor<System.Boolean>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			return new MaxExplorerBindings.RedrawPropertyDecorator(new ContainerOpenProperty());
		}

		public static string GetName()
		{
			// This is the internal key; the visible label is looked up under the resource key
			// ContainerOpen.
			return "Container Open";
		}

		private ContainerOpenProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerOpen")) {}
	}
}
