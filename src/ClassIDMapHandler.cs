/*
 * Maps class-id keys to object types in one static table and answers a node's type from it.
 * Registering wraps the type through RegisteredObjectType.Create and refuses a key that is already
 * present. Lookup tries the node's full class id and falls back to its superclass id. Handlers
 * compare equal when they are the same runtime type.
 */
using System.Collections.Generic;
using ExplorerFramework;
using ManagedServices;
using CSharpUtilities;

namespace SceneExplorer
{
    /// Provides mapping from node's Class_ID and SuperClassID to type object
    internal partial class ClassIDMapHandler : ObjectTypeHandler
    {
        /// <summary>
        /// Shared by every instance. Class-id and superclass-id keys sit in the same table but
        /// never match each other, because ObjectClassIdInfo.Equals keeps the two kinds apart.
        /// </summary>
        private static Dictionary<ObjectClassIdInfo, ObjectType> sClassIDMap = new Dictionary<ObjectClassIdInfo, ObjectType>();

        public static bool UnregisterObjectType(ObjectClassIdInfo info)
        {
            return sClassIDMap.Remove(info);
        }

        public static bool IsObjectTypeRegistered(ObjectClassIdInfo info)
        {
            return sClassIDMap.ContainsKey(info);
        }

        public static bool RegisterObjectType(ObjectClassIdInfo info, ObjectType objectType)
        {
            if (!IsObjectTypeRegistered(info))
            {
                sClassIDMap.Add(info, (ObjectType)RegisteredObjectType.Create(objectType));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The type registered for the node object's class id, else for its superclass id; null
        /// when neither is registered.
        /// </summary>
        public override unsafe ObjectType DetermineObjectType(INode* _pNode)
        {
            SceneNode node = _pNode->Record;
            Class_ID classId = node.ClassId;
            ObjectType objectType;

            // The || stops at the first hit, so a node whose class id and superclass id are both
            // registered gets the class-id type.
            if (sClassIDMap.TryGetValue(new ObjectClassIdInfo(&classId), out objectType) ||
                sClassIDMap.TryGetValue(new ObjectClassIdInfo(node.SuperClassId), out objectType))
            {
                return objectType;
            }
            return null;
        }

        protected override bool IsSameHandler(object _other)
        {
            if (GetType() == _other.GetType())
            {
                return true;
            }
            return false;
        }
    }
}
