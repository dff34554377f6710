using System.ComponentModel;
using A = Autodesk.Max;
using ManagedServices;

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
					new RedrawPropertyDecorator(
						UndoablePropertyDecorator.Create(
							new NodeShadingProperty(propertyName, displayNameResourceKey,	getter, setter)));

			return pd;
		}

		/// <summary>
		/// Creates the Illuminate in Lightmap column.
		/// </summary>
		public static PropertyDescriptor CreateIlluminateProperty()
		{
			return CreateShadingProperty("Illuminate in Lightmap", "IlluminateProperty", DisplayFlags.Illuminate);
		}

		/// <summary>
		/// Creates the Locked column.
		/// </summary>
		public static PropertyDescriptor CreateLockedProperty()
		{
			return CreateShadingProperty("Locked", "LockedProperty", DisplayFlags.Locked);
		}

		/// <summary>
		/// Creates the Shadowing in Lightmap column.
		/// </summary>
		public static PropertyDescriptor CreateShadowingProperty()
		{
			return CreateShadingProperty("Shadowing in Lightmap", "ShadowingProperty", DisplayFlags.Shadowing);
		}

		private static unsafe PropertyDescriptor CreateShadingProperty(string propertyName, string displayNameResourceKey, DisplayFlags flag)
		{
			return Create(propertyName, displayNameResourceKey,
				node => node->Record.GetFlag(flag), (node, value) => node->Record.SetFlag(flag, value));
		}

		/// <summary>
		/// (Internal Use Only) Constructor taking the attribute's getter and setter.
		/// </summary>
		protected NodeShadingProperty(string propertyName, string displayNameResourceKey, A.bd getter, A.be setter)
			: base(propertyName, SceneExplorerResources.GetString(displayNameResourceKey))
		{
			mGetter = getter;
			mSetter = setter;
		}

		protected unsafe override object DoINodeGetValue(INode* node)
		{
			return mGetter(node);
		}

		protected unsafe override void DoINodeSetValue(INode* node, bool value)
		{
			mSetter(node, value);
		}

		private readonly A.bd mGetter;
		private readonly A.be mSetter;
	}
}
