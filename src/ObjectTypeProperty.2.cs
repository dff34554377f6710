using System;
using System.Collections.Generic;
using ExplorerFramework;
using CSharpUtilities;

namespace SceneExplorer
{
	public partial class ObjectTypeProperty : INodePropertyDescriptor<SceneExplorer.ObjectType>, IconPropertyReader
	{
		/// <summary>
		/// Registers Default RegisteredObjectTypes with their respective classIDs.
		/// </summary>
		static ObjectTypeProperty()
		{
			// The list must exist before any registration below, because each registration inserts
			// into it.
			sObjTypeHandlerList = new List<ObjectTypeHandler>();

			// The built-in type map is registered first so that ClassIDMapHandler has types to
			// return.
			RegisterDefaultObjectTypes();

            // Each handler is inserted at the front, so later registrations are asked first. The
            // resulting order is CameraTarget, LightTarget, Group, then ClassIDMap.
            RegisterObjectTypeHandler(new ClassIDMapHandler());

			// Check to see if the node is a composite object.
			RegisterObjectTypeHandler(new GroupTypeHandler());

			RegisterObjectTypeHandler(new LightTargetTypeHandler());

			RegisterObjectTypeHandler(new CameraTargetTypeHandler());
		}

		public static System.ComponentModel.PropertyDescriptor Create()
		{
			// Don't apply any decorators because this property is read-only
			// and we don't support undo/redo or notification for read-only
			// properties.
			return new ObjectTypeProperty();
		}

		public static string GetName()
		{
			return "Type";
		}

        /// <summary>
        /// Gets the icon given a traversal node.
        /// </summary>
        public virtual MultiIcon GetIcon(
			ExplorerFramework.TraversalNode node)
		{
			ObjectType objectType = null;
			// GetValue can return null, for example when the item has no data node.
			objectType = this.GetValue(node) as ObjectType;
			if (null != objectType)
			{
				return objectType.TypeIcon;
			}
			return null;
		}


		public override bool IsReadOnly
		{
			get
			{
				// Since there is no default inplace editor, type cannot be
				// modified in the Explorer (i.e. it is read-only).
				return true;
			}
		}

		/// <summary>
		/// Unregisters an ObjectType's association with its identifying type and icon.
		/// </summary>
		/// <param name="info">The information of the object type to unregister.</param>
		/// <returns>True if successful, otherwise false;</returns>
		public static bool UnregisterObjectType(ObjectClassIdInfo info)
		{
			return ClassIDMapHandler.UnregisterObjectType(info);
		}

		/// <summary>
		/// Retrieves if an object type is registered with its identifying type and icon.
		/// </summary>
		/// <param name="info">The object type info to retrieve.</param>
		/// <returns>True if the object type is registered, otherwise false.</returns>
		public static bool IsObjectTypeRegistered(ObjectClassIdInfo info)
		{
			return ClassIDMapHandler.IsObjectTypeRegistered(info);
		}

		/// <summary>
		/// Registers an object with its identifying type and icon.
		/// </summary>
		/// <param name="info">The object type info to register.</param>
		/// <param name="objectType">The registered object type.</param>
		/// <returns>True if registered, otherwise false.</returns>
		public static bool RegisterObjectType(ObjectClassIdInfo info, ObjectType objectType)
		{
			return ClassIDMapHandler.RegisterObjectType(info, objectType);
		}

		/// <summary>
		/// Gets all currently registered object types.
		/// </summary>
		/// <returns>An array of ObjectTypes.</returns>
		public static ObjectType[] GetRegisteredObjectTypeCollection()
		{
			// There is one slot per enum value, so the counter always matches the array index.
			ObjectType[] collection = new ObjectType[ExtendedEnum<RegisteredObjectType, SceneExplorer.ObjectType>.Values.Length];

			int objectTypeCounter = 0;
			ExtendedEnum<RegisteredObjectType, SceneExplorer.ObjectType>[] registeredObjectTypesMap =
				ExtendedEnum<RegisteredObjectType, SceneExplorer.ObjectType>.Values;
			for (int registeredObjectTypesMapIndex = 0;
				registeredObjectTypesMapIndex < registeredObjectTypesMap.Length;
				++registeredObjectTypesMapIndex)
			{
				RegisteredObjectType type = (RegisteredObjectType)registeredObjectTypesMap[registeredObjectTypesMapIndex];
				collection[objectTypeCounter] = type.UnderlyingValue;
				++objectTypeCounter;
			}

			return collection;
		}

		/// <summary>
		/// Unregisters an ObjectTypeHandler.
		/// </summary>
		/// <param name="_objTypeHandler">The specified ObjectTypeHandler to unregister.</param>
		public static bool UnregisterObjectTypeHandler(ObjectTypeHandler _objTypeHandler)
		{
			// This returns false if the handler was never registered.
			return sObjTypeHandlerList.Remove(_objTypeHandler);
		}

		/// <summary>
		/// Retrieves if an ObjectTypeHandler is registered.
		/// </summary>
		/// <param name="_objTypeHandler">The ObjectTypeHandler to look up.</param>
		/// <returns>True if registered, otherwise false.</returns>
		public static bool IsObjectTypeHandlerRegistered(ObjectTypeHandler _objTypeHandler)
		{
			return sObjTypeHandlerList.Contains(_objTypeHandler);
		}

		/// <summary>
		/// Register an ObjectTypeHandler.
		/// </summary>
		/// <param name="_objTypeHandler">The ObjectTypeHandler to register.</param>
		/// <returns>True if the ObjectTypeHandler is registered successfully, otherwise false.</returns>
		public static bool RegisterObjectTypeHandler(ObjectTypeHandler _objTypeHandler)
		{
			if(null != _objTypeHandler)
			{
				// Removing first means a duplicate registration is not added twice; it moves the
				// handler to the front.
				sObjTypeHandlerList.Remove(_objTypeHandler);
				// The front has the highest priority, so a newly registered handler overrides any
				// earlier one that matches the same node.
				sObjTypeHandlerList.Insert(0, _objTypeHandler);

				return true;
			}

			// A null handler is rejected and the list stays unchanged.
			return false;
		}

		protected ObjectTypeProperty()
			: base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ObjectTypeProperty")) { }

		/// <summary>
		/// Gets the value of the property from the underlying INode.
		/// </summary>
		/// <param name="_pINode">INode to retrieve the value from.</param>
		/// <returns>Value of the property on the underlying INode.</returns>
		/// <remarks>Returns an ObjectType instance if the ObjectType for the current node
		/// is known.  If the ObjectType is unknown, then the underlying value of
		/// RegisteredObjectType.Unknown is returned.</remarks>
		protected override unsafe object DoINodeGetValue(INode* _pINode)
		{
			ObjectType ret = null;
			// The first handler in list order that returns a type wins, and later handlers are not
			// asked.
			foreach (ObjectTypeHandler handler in sObjTypeHandlerList)
			{
				ret = handler.DetermineObjectType(_pINode);

				if(null != ret)
				{
					return ret;
				}
			}

			// This fallback means the getter never returns null for a valid node.
			return RegisteredObjectType.Unknown.UnderlyingValue;
		}

		/// <summary>
		/// Dummy function to satisfy the inheritance requirements.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="value">Type of property that was stored in the PropertyItem</param>
		protected override unsafe void DoINodeSetValue(INode* node, ObjectType value)
		{
			// This property is not settable from user level since it doesn't have an inline editor.
		}
	}
}
