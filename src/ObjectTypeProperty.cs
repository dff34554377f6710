using System;
using System.Collections.Generic;
using System.ComponentModel;
using CSharpUtilities;
using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
	/// <summary>
	/// Provides an property descriptor used to retrieve object type information.
	/// </summary>
	public partial class ObjectTypeProperty : INodePropertyDescriptor<ObjectType>, IconPropertyReader
	{
		/// <summary>
		/// Object type handler collection.
		/// </summary>
		private static List<ObjectTypeHandler> sObjTypeHandlerList = new List<ObjectTypeHandler>();

		/// <summary>
		/// Property descriptor instance factory method.
		/// </summary>
		/// <returns>Created property descriptor instance.</returns>
		public static PropertyDescriptor Create()
		{
			PropertyDescriptor pd = new ObjectTypeProperty();

			return pd;
		}

		/// <summary>
		/// Property name.
		/// </summary>
		/// <returns>The name of this property.</returns>
		public static string GetName()
		{
			string nameStr = "Type";

			return nameStr;
		}

		/// <summary>
		/// Read-only flag.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{
				// The type is computed by the handlers, so it cannot be edited; the setter does
				// nothing.
				bool isReadOnly = true;

				return isReadOnly;
			}
		}

		/// <summary>
		/// Icon retrieval method.
		/// </summary>
		/// <param name="node">Node to retrieve the icon for.</param>
		/// <returns>An icon to display for the given node.</returns>
		public virtual MultiIcon GetIcon(TraversalNode node)
		{
			// Retrieve object-type.
			ObjectType objType = null;
			// GetValue always yields a type from the handler loop, falling back to the Unknown
			// entry, but the cast still guards against a non-ObjectType value.
			objType = this.GetValue(node) as ObjectType;

			// Has the object-type determined?
			if (null != objType)
			{
				return objType.TypeIcon;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Unregister object type instance from the class-to-type mapping table.
		/// </summary>
		/// <param name="info">Class ID information structure.</param>
		/// <returns>True if removed, otherwise false.</returns>
		public static bool UnregisterObjectType(ObjectClassIdInfo info)
		{
			// Registration of class-to-type mappings is delegated to the class-ID map handler;
			// this class only forwards the result.
			bool pass = ClassIDMapHandler.UnregisterObjectType(info);

			return pass;
		}

		/// <summary>
		/// Determines if the given object type is already registered.
		/// </summary>
		/// <param name="info">Object-type key.</param>
		/// <returns>True if registered, otherwise false.</returns>
		public static bool IsObjectTypeRegistered(ObjectClassIdInfo info)
		{
			bool result = ClassIDMapHandler.IsObjectTypeRegistered(info);

			return result;
		}

		/// <summary>
		/// Register object type instance with the class-to-type mapping table.
		/// </summary>
		/// <param name="info">Class ID information structure.</param>
		/// <param name="objectType">Object type instance.</param>
		/// <returns>True if successful, otherwise false.</returns>
		public static bool RegisterObjectType(ObjectClassIdInfo info, ObjectType objectType)
		{
			bool pass = ClassIDMapHandler.RegisterObjectType(info, objectType);

			return pass;
		}

		/// <summary>
		/// Retrieve an array of the registered object-type instances.
		/// </summary>
		/// <returns>Array containing the currently registered object-types.</returns>
		public static ObjectType[] GetRegisteredObjectTypeCollection()
		{
			// Create return collection.
			ObjectType[] retVal = new ObjectType[ExtendedEnum<RegisteredObjectType, ObjectType>.Values.Length];

			// Traverse and grow the return collection.
			uint i = 0;
			RegisteredObjectType typeAsEnumItem = null;
			// The array was sized from the same Values collection, so the index never runs past
			// its length.
			foreach (RegisteredObjectType item in
					ExtendedEnum<RegisteredObjectType, ObjectType>.Values)
			{
				// Retrieve typed version of the item.
				typeAsEnumItem = item;

				// Assign underlying value.
				retVal[i] = typeAsEnumItem.UnderlyingValue;

				// Update iterator.
				++i;
			}

			return retVal;
		}

		/// <summary>
		/// Unregister an object-type handler from the current process.
		/// </summary>
		/// <param name="_objTypeHandler">Handler to unregister.</param>
		/// <returns>True if unregistered, otherwise false.</returns>
		public static bool UnregisterObjectTypeHandler(ObjectTypeHandler _objTypeHandler)
		{
			// Returns false when the handler was never registered; a null argument simply finds
			// nothing to remove.
			bool pass = sObjTypeHandlerList.Remove(_objTypeHandler);

			return pass;
		}

		/// <summary>
		/// Determines if the given object-type handler instance is already registered.
		/// </summary>
		/// <param name="_objTypeHandler">Object-type handler.</param>
		/// <returns>True if registered, otherwise false.</returns>
		public static bool IsObjectTypeHandlerRegistered(ObjectTypeHandler _objTypeHandler)
		{
			bool result = sObjTypeHandlerList.Contains(_objTypeHandler);

			return result;
		}

		/// <summary>
		/// Register an object-type handler for the current process.
		/// </summary>
		/// <param name="_objTypeHandler">Handler to register.</param>
		/// <returns>True if registered, otherwise false.</returns>
		public static bool RegisterObjectTypeHandler(ObjectTypeHandler _objTypeHandler)
		{
			// Valid?
			if (null != _objTypeHandler)
			{
				// Remove previous entry.
				ObjectTypeProperty.sObjTypeHandlerList.Remove(_objTypeHandler);

				// Insert at the top of the list, so that more user-registered
				// object-type handlers take prescedence.
				ObjectTypeProperty.sObjTypeHandlerList.Insert(0, _objTypeHandler);

				// Removing before inserting keeps a handler in the list at most once, so
				// re-registering moves it to the front rather than duplicating it.
				return true;
			}
			else
			{
				// A null handler is rejected, so the lookup loop never calls through a null entry.
				return false;
			}
		}

		/// <summary>
		/// (Internal Use Only) Default constructor.
		/// </summary>
		protected ObjectTypeProperty() : base(ObjectTypeProperty.GetName(), global::SceneExplorer.Properties.SceneExplorerResources.ObjectTypeProperty)
		{
		}

		/// <summary>
		/// (Internal Use Only) 'INode' specific property value accessor.
		/// </summary>
		protected unsafe override object DoINodeGetValue(INode* _pINode)
		{
			// Create return value.
			ObjectType retVal = null;

			// Traverse the registered object-type handler collection.
			foreach (ObjectTypeHandler typeHandler in ObjectTypeProperty.sObjTypeHandlerList)
			{
				// Ask the object-type handler to determine the object type.
				retVal = typeHandler.DetermineObjectType(_pINode);

				// Found one?
				if (null != retVal)
				{
					// The first handler to return a non-null type wins; later handlers are not
					// consulted for this node.
					return retVal;
				}
			}

			// Return default value.
			return RegisteredObjectType.Unknown.UnderlyingValue;
		}

		/// <summary>
		/// (Internal Use Only) 'INode' specific property value mutator.
		/// </summary>
		protected unsafe override void DoINodeSetValue(INode* node, ObjectType value)
		{
		}

		/// <summary>
		/// Maps the host's class ids and superclass ids to the built-in object types.
		/// </summary>
		private static unsafe void RegisterDefaultObjectTypes()
		{
			Class_ID bone = Ids.Bone, xref = Ids.XRef, container = Ids.Container, root = Ids.Root;

			RegisterObjectType(new ObjectClassIdInfo(&bone), RegisteredObjectType.Bone.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(&xref), RegisteredObjectType.Xref.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(&container), RegisteredObjectType.Container.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(&root), RegisteredObjectType.RootNode.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(Ids.GeomObject), RegisteredObjectType.Geometry.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(Ids.Shape), RegisteredObjectType.Shape.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(Ids.Light), RegisteredObjectType.Light.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(Ids.Camera), RegisteredObjectType.Camera.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(Ids.Helper), RegisteredObjectType.Helper.UnderlyingValue);
			RegisterObjectType(new ObjectClassIdInfo(Ids.WsmObject), RegisteredObjectType.SpaceWarp.UnderlyingValue);
		}

		/// <summary>
		/// Default object types are registered before any handler, so the class-ID map handler can
		/// resolve types as soon as the first node is queried.
		/// </summary>
		static ObjectTypeProperty()
		{
			// Process default object-types.
			ObjectTypeProperty.RegisterDefaultObjectTypes();

			// Process default object-type handlers.
			ObjectTypeProperty.RegisterObjectTypeHandler(new ClassIDMapHandler());
			// Each registration inserts at index zero, so handlers registered later are consulted
			// first; the class-ID map handler ends up last, and the camera-target handler is asked
			// first.
			ObjectTypeProperty.RegisterObjectTypeHandler(new GroupTypeHandler());
			ObjectTypeProperty.RegisterObjectTypeHandler(new LightTargetTypeHandler());
			ObjectTypeProperty.RegisterObjectTypeHandler(new CameraTargetTypeHandler());
		}
	}
}
