/*
 * Command that sets Frozen on every layer of the current scene, true from the freeze factory and
 * false from the unfreeze one. It needs an explorer attached to be valid, yet Execute acts on all
 * layers rather than on the selection. Unlike the dynamics commands, Create returns the bare
 * command with no undo or redraw wrapper. The constructor is public, so the name can be any
 * string.
 */
using ExplorerFramework;
using MaxExplorerBindings;
using System.Runtime.InteropServices;
using ManagedServices;

namespace SceneExplorer
{
    public class FreezeAllLayerCommand : Command
    {
        public FreezeAllLayerCommand([MarshalAs(UnmanagedType.U1)] bool freeze, string name)
        {
            mFreeze = freeze;
            mName = name;
        }

        public static Command CreateFreezeAllLayerCommand()
        {
            return Create(true, SceneExplorerResources.GetResourceManager().GetString("FreezeAllLayerCommandName"));
        }

        public static Command CreateUnfreezeAllLayerCommand()
        {
            return Create(false, SceneExplorerResources.GetResourceManager().GetString("UnfreezeAllLayerCommandName"));
        }

        public static Command Create([MarshalAs(UnmanagedType.U1)] bool freeze, string name)
        {
            return new FreezeAllLayerCommand(freeze, name);
        }

        public string GetCommandName()
        {
            return mName;
        }

        public override string Name => mName;

        public override bool Cancelable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsValid()
        {
            return null != Explorer;
        }

        public override void Cancel()
        {

        }

        // Private member variables
        private readonly bool mFreeze;
        private readonly string mName;

        /// <summary>
        /// Freezes or unfreezes every layer.
        /// </summary>
        public override void Execute()
        {
            foreach (SceneLayer layer in Scene.Current.Layers)
            {
                // Each layer is set whatever its current state, so layers that are already frozen
                // stay frozen.
                layer.Frozen = mFreeze;
            }
        }
    }
}
