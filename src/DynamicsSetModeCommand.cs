/*
 * Command that sets the PhysX simulation mode, dynamic, kinematic or static, on the rigid bodies
 * of the explorer's selection. Each of the three public factories passes one mode and a resource
 * key to the private Create. Create returns the command wrapped first for undo and then for
 * viewport redraw. The constructor is private, so these factories are the only way to build one.
 */
using ExplorerFramework;
using ManagedServices;
using MaxExplorerBindings;
using System.Runtime.InteropServices;

namespace SceneExplorer
{
    public class DynamicsSetModeCommand : Command
    {
        public static Command CreateDynamicCommand()
        {
            return Create(
                IPhysXHelper.PhysXNodeSimulationState.PHYSX_NODE_SIM_DYNAMIC,
                "SetModeDynamicCommandName");
        }

        public static Command CreateKinematicCommand()
        {
            return Create(
                IPhysXHelper.PhysXNodeSimulationState.PHYSX_NODE_SIM_KINEMATIC,
                "SetModeKinematicCommandName");
        }

        public static Command CreateStaticCommand()
        {
            return Create(
                IPhysXHelper.PhysXNodeSimulationState.PHYSX_NODE_SIM_STATIC,
                "SetModeStaticCommandName");
        }

        public string GetCommandName()
        {
            return mName;
        }

        public override string Name => mName;

        public override bool Cancelable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        public override void Cancel()
        {
        }

        private DynamicsSetModeCommand(
            IPhysXHelper.PhysXNodeSimulationState mode,
            string nameResourceKey)
        {
            // The name and mode are fixed at construction; Execute applies this one mode to every
            // selected body.
            mName = SceneExplorerResources.GetResourceManager().GetString(nameResourceKey);

            mMode = mode;
        }

        private static Command Create(
            IPhysXHelper.PhysXNodeSimulationState mode,
            string nameResourceKey)
        {
            return new RedrawViewportCommand(new UndoableCommand(
                    new DynamicsSetModeCommand(mode, nameResourceKey)));
        }

        private string mName;
        private IPhysXHelper.PhysXNodeSimulationState mMode;

        /// <summary>
        /// Sets the simulation mode of the selected nodes.
        /// </summary>
        public override void Execute()
        {
            ExplorerSelection.ChangeRigidBodies(Explorer, body => body.Mode = mMode);
        }
    }
}
