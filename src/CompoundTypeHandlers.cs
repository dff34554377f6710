using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
    internal partial class GroupTypeHandler : ObjectTypeHandler
    {
        /// <summary>
        /// A group head is a Group, whatever its object.
        /// </summary>
        public override unsafe ObjectType DetermineObjectType(INode* _pNode)
        {
            return _pNode->Record.GroupHead ? RegisteredObjectType.Group.UnderlyingValue : null;
        }

        /// <summary>
        /// Same-type test as the other handlers: any two GroupTypeHandler instances are equal.
        /// </summary>
        protected override bool IsSameHandler(object _other)
        {
            if (GetType() == _other.GetType())
            {
                return true;
            }
            return false;
        }
    }

    internal partial class LightTargetTypeHandler : ObjectTypeHandler
    {
        /// <summary>
        /// The target of a light is a LightTarget.
        /// </summary>
        public override unsafe ObjectType DetermineObjectType(INode* _pNode)
        {
            return IsTargetOf(_pNode, Ids.Light) ? RegisteredObjectType.LightTarget.UnderlyingValue : null;
        }

        /// <summary>
        /// Whether the node is the target of a node of the given superclass.
        /// </summary>
        internal static unsafe bool IsTargetOf(INode* _pNode, uint superClassId)
        {
            SceneNode owner = _pNode->Record.TargetOf;
            return null != owner && superClassId == owner.SuperClassId;
        }

        /// <summary>
        /// Equal to any other LightTargetTypeHandler instance, whatever its state.
        /// </summary>
        protected override bool IsSameHandler(object _other)
        {
            if (GetType() == _other.GetType())
            {
                return true;
            }
            return false;
        }
    }

    internal partial class CameraTargetTypeHandler : ObjectTypeHandler
    {
        /// <summary>
        /// The target of a camera is a CameraTarget.
        /// </summary>
        public override unsafe ObjectType DetermineObjectType(INode* _pNode)
        {
            return LightTargetTypeHandler.IsTargetOf(_pNode, Ids.Camera) ? RegisteredObjectType.CameraTarget.UnderlyingValue : null;
        }

        /// <summary>
        /// Equal to any other CameraTargetTypeHandler instance, whatever its state.
        /// </summary>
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
