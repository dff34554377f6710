using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
    internal partial class GroupTypeHandler : ObjectTypeHandler
    {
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
