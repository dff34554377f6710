/*
 * ObjectType pairs a display name with an icon and compares by name, and RegisteredObjectType is
 * an extended enum whose static fields hold the built-in types. Every entry comes through Create,
 * which reuses an entry GetExtendedEnum returns for the value before building a new one. An
 * ObjectType built with a null name or icon takes Unknown's, but only once Unknown is set, so the
 * order inside the static constructor decides which entries can fall back.
 */
using System;
using System.Text;
using CSharpUtilities;

namespace SceneExplorer
{
    /// @brief An object representing the type of a scene node.
    /// 
    /// Type information is mapped from Class_ID in the ClassIDMapHandler.
    ///
    /// @internalref SceneExplorer::ObjectType
    public class ObjectType
    {
        string mObjectTypeName;
        MultiIcon mTypeIcon;

        public ObjectType(string _typeName, MultiIcon _typeIcon)
        {
            mObjectTypeName = _typeName;
            mTypeIcon = _typeIcon;

            // Reading Unknown first runs RegisteredObjectType's static constructor if it has not
            // started. While that constructor runs, Unknown stays null until its own line, so
            // earlier entries and Unknown itself keep a null name or icon as passed.
            if (mObjectTypeName == null && RegisteredObjectType.Unknown != null)
            {
                // UnderlyingValue is the ObjectType the enum entry wraps, so the fallback copies
                // Unknown's name and icon.
                mObjectTypeName = RegisteredObjectType.Unknown.UnderlyingValue.ObjectTypeName;
            }

            if (mTypeIcon == null && RegisteredObjectType.Unknown != null)
            {
                mTypeIcon = RegisteredObjectType.Unknown.UnderlyingValue.TypeIcon;
            }
        }

        public String ObjectTypeName { get { return mObjectTypeName; } }
        public MultiIcon TypeIcon { get { return mTypeIcon; } }

        public override string ToString()
        {
            return ObjectTypeName;
        }

        // The Equals() and GetHashCode() methods compare by type name, so
        // different instances describing the same type are treated as equal:
        public override bool Equals(object obj)
        {
            ObjectType o = obj as ObjectType;

            if (null == o)
            {
                return false;
            }

            // Two null names count as equal, and a null name never equals a set one.
            if (null == ObjectTypeName)
            {
                return (null == o.ObjectTypeName);
            }

            return ObjectTypeName.Equals(o.ObjectTypeName);
        }

        public override int GetHashCode()
        {
            int hash = 0;

            // A null name hashes to 0, in step with Equals treating null names as equal.
            if (null != ObjectTypeName)
            {
                hash = ObjectTypeName.GetHashCode();
            }

            return hash;
        }
    }

    /// @brief The set of known scene object types.
    /// @internalref SceneExplorer::RegisteredObjectType
    public class RegisteredObjectType : ExtendedEnum<RegisteredObjectType, ObjectType>
    {
        /// <summary>
        /// Each field is set once, in the static constructor below.
        /// </summary>
        public static readonly RegisteredObjectType Geometry;
        public static readonly RegisteredObjectType Shape;
        public static readonly RegisteredObjectType Light;
        public static readonly RegisteredObjectType LightTarget;
        public static readonly RegisteredObjectType Camera;
        public static readonly RegisteredObjectType CameraTarget;
        public static readonly RegisteredObjectType Helper;
        public static readonly RegisteredObjectType HelperTarget;
        public static readonly RegisteredObjectType SpaceWarp;
        public static readonly RegisteredObjectType Group;
        public static readonly RegisteredObjectType Xref;
        public static readonly RegisteredObjectType Bone;
        public static readonly RegisteredObjectType Node;
        public static readonly RegisteredObjectType RootNode;
        public static readonly RegisteredObjectType Container;
        public static readonly RegisteredObjectType Unknown;

        /// <summary>
        /// ClassIDMapHandler also calls this when a type is registered.
        /// </summary>
        internal static RegisteredObjectType Create(ObjectType objectType)
        {
            RegisteredObjectType registered = (RegisteredObjectType)GetExtendedEnum(objectType);

            // A new entry is built only when no entry came back, so a value GetExtendedEnum
            // already returns is not wrapped again.
            if (null == registered)
            {
                registered = new RegisteredObjectType(objectType);
            }

            return registered;
        }

        static RegisteredObjectType()
        {
            // Fourteen types are created before Unknown, so a null name or icon from the resources
            // here is not replaced. Container, made after Unknown, does get the fallback.
            Geometry = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeGeometry"), SceneExplorerResources.GetMultiIcon("GeometryIcon")));
            Shape = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeShape"), SceneExplorerResources.GetMultiIcon("ShapeIcon")));
            Light = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeLight"), SceneExplorerResources.GetMultiIcon("LightIcon")));
            // It shares Light's icon but has its own name, so it is a distinct type under
            // name-based equality; CameraTarget and HelperTarget do the same.
            LightTarget = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeLightTarget"), SceneExplorerResources.GetMultiIcon("LightIcon")));
            Camera = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeCamera"), SceneExplorerResources.GetMultiIcon("CameraIcon")));
            CameraTarget = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeCameraTarget"), SceneExplorerResources.GetMultiIcon("CameraIcon")));
            Helper = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeHelper"), SceneExplorerResources.GetMultiIcon("HelperIcon")));
            HelperTarget = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeHelperTarget"), SceneExplorerResources.GetMultiIcon("HelperIcon")));
            SpaceWarp = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeSpaceWarp"), SceneExplorerResources.GetMultiIcon("SpaceWarpIcon")));
            Group = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeGroup"), SceneExplorerResources.GetMultiIcon("GroupIcon")));
            Xref = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeXRef"), SceneExplorerResources.GetMultiIcon("XrefIcon")));
            Bone = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeBone"), SceneExplorerResources.GetMultiIcon("BoneIcon")));
            Node = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeNode"), SceneExplorerResources.GetMultiIcon("NodeIcon")));
            RootNode = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeRootNode"), SceneExplorerResources.GetMultiIcon("RootNodeIcon")));
            Unknown = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeUnknown"), SceneExplorerResources.GetMultiIcon("UnknownIcon")));
            Container = Create(new ObjectType(SceneExplorerResources.GetString("ObjectTypeContainer"), SceneExplorerResources.GetMultiIcon("ContainerIcon")));
        }

        /// <summary>
        /// Private, so new entries come only through Create.
        /// </summary>
        private RegisteredObjectType(ObjectType value)
            : base(value)
        {
        }
    }
}
