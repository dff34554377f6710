/*
 * Describes a read-only string property for a container's status, with its key from GetName and
 * its display label from the ContainerStatus resource. The value can't be set through it, and
 * Create is the only public way to build one.
 */
using System.Runtime.InteropServices;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerStatusProperty : INodePropertyDescriptor<string>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerStatusProperty();
        }

        public static string GetName()
        {
            return "Container Status";
        }

        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        protected override unsafe void DoINodeSetValue(INode* _pINode, string value)
        {
            // stubbed out because container node properties are read-only
        }

        private ContainerStatusProperty()
            : base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerStatus"), PropertySettings.None)
        {
        }
    }
}
