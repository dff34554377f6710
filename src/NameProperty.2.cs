using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// The value is typed as Object rather than String; edits use a hold-accept decorator without
	/// redraw.
	/// </summary>
	public class NameProperty : INodePropertyDescriptor<System.Object>
	{
		public static System.ComponentModel.PropertyDescriptor Create()
		{
			return new MaxExplorerBindings.HoldAcceptPropertyDecorator(new NameProperty()); 
		}

		public static string GetName()
		{
			// This is the internal key; the visible label uses the resource key NameProperty.
			return "Name";
		}

		protected NameProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("NameProperty")) { }
		}
}
