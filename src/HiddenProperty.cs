/*
 * Exposes a node's Hidden display flag as an editable bool column, also offered on layers. Reads
 * and writes go straight to the flag.
 */
using ExplorerFramework;
using ManagedServices;
using System.Runtime.InteropServices;

namespace SceneExplorer
{
    public class HiddenProperty : INodePropertyDescriptor<bool>
    {
        /// <summary>
        /// The internal name "Hidden" must match GetName; the display name comes from the resource
        /// table, and Redraw | Undoable marks changes as redrawing and undoable.
        /// </summary>
        public HiddenProperty()
            : base("Hidden", SceneExplorerResources.GetResourceManager().GetString("HiddenProperty"), PropertySettings.Redraw | PropertySettings.Undoable)
        {
        }

        public static HiddenProperty Create()
        {
            return new HiddenProperty();
        }

        public static string GetName()
        {
            return "Hidden";
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsAvailableOnILayer()
        {
            // Returning true lets the column appear on layer rows as well as node rows.
            return true;
        }

        /// <summary>
        /// Reads the hidden flag.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.GetFlag(DisplayFlags.Hidden);
        }

        /// <summary>
        /// Sets the hidden flag.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, bool value)
        {
            node->Record.SetFlag(DisplayFlags.Hidden, value);
        }
    }
}
