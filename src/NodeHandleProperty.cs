using System.Text;
using System.Runtime.InteropServices;
using ManagedServices;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Read-only column showing each object's handle; it is offered on objects only, never on
    /// layers.
    /// </summary>
    public class NodeHandleProperty : INodePropertyDescriptor<uint>
    {
        public NodeHandleProperty()
            : base(NodeHandleProperty.GetName(), SceneExplorerResources.GetString("NodeHandle"), 0)
        { }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsAvailableOnILayer()
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsAvailableOnINode()
        {
            return true;
        }

        public static string GetName()
        {
            return "NodeHandle";
        }


        //  The NodeHandle property cannot be modifed because it is solely for information purposes.
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Left empty on purpose, since IsReadOnly is true and the handle is shown for information
        /// only.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, uint value)
        {
            // The node's index is for information purposes and this cannot be modified.
        }
    }
}
