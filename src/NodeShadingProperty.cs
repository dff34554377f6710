using System.ComponentModel;
using A = Autodesk.Max;
using CSharpUtilities.SynchronizationUtilities;

namespace SceneExplorer
{
	/// <summary>
	/// Provides an property descriptor used to expose 'INode' shading attributes.
	/// </summary>
	public partial class NodeShadingProperty : INodePropertyDescriptor<bool>
	{
		/// <summary>
		/// Property descriptor instance factory method.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="displayNameResourceKey">Display name in resources table to
		/// retrieve string for.</param>
		/// <param name="getter">Max SDK style getter.</param>
		/// <param name="setter">Max SDK style setter.</param>
		/// <returns>Created property descriptor instance.</returns>
		protected static PropertyDescriptor Create(string propertyName, string displayNameResourceKey,
				A.bd getter, A.be setter)
		{
			// One descriptor class serves every shading switch; the getter and setter delegates
			// choose which attribute is read and written, wrapped for undo and redraw.
			PropertyDescriptor pd =
					new MaxExplorerBindings.RedrawPropertyDecorator(
						new MaxExplorerBindings.UndoablePropertyDecorator(
							new NodeShadingProperty(propertyName, displayNameResourceKey,	getter, setter)));

			return pd;
		}
	}
}
