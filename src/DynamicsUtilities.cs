/*
 * Helper that reports whether a rigid body modifier has its on value enabled.
 */
using System.Runtime.InteropServices;

using ManagedServices;

namespace SceneExplorer
{
    public abstract class DynamicsUtilities
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool IsDynamicsModifierEnabled(
            Modifier* rigidBodyModifier)
        {

            // A null modifier, as from a node that has none, counts as not enabled.
            if (rigidBodyModifier == null)
            {
                return false;
            }

            return UtilityMethods.IsEnable(
                UtilityMethods.GetRigidBodyOnValue(rigidBodyModifier));
        }

        public DynamicsUtilities()
        {
        }
    }
}
