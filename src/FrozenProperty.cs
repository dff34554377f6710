/*
 * Boolean property descriptor that reads and writes the Frozen display flag on a node's record,
 * with the redraw and undoable settings. IsAvailableOnILayer returns true, so the property is
 * offered for layers as well.
 */
using ExplorerFramework;
using System.Runtime.InteropServices;
using ManagedServices;

namespace SceneExplorer
{
    public class FrozenProperty : INodePropertyDescriptor<bool>
    {
        /// <summary>
        /// The name passed here is the same literal that GetName returns, so lookups by GetName
        /// find this descriptor.
        /// </summary>
        public FrozenProperty()
            : base("Frozen", SceneExplorerResources.GetResourceManager().GetString("FrozenProperty"), PropertySettings.Redraw | PropertySettings.Undoable)
        {
        }

        public static FrozenProperty Create()
        {
            return new FrozenProperty();
        }

        public static string GetName()
        {
            return "Frozen";
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsAvailableOnILayer()
        {
            return true;
        }

        /// <summary>
        /// Reads the frozen flag of the node.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.GetFlag(DisplayFlags.Frozen);
        }

        /// <summary>
        /// Sets the frozen flag of the node.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, bool value)
        {
            node->Record.SetFlag(DisplayFlags.Frozen, value);
        }
    }
}
