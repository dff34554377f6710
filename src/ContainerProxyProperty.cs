/*
 * Node property descriptor for the container proxy, keyed by GetName's fixed string and labelled
 * from the ContainerProxy resource. IsReadOnly is always true and the setter is empty; instances
 * come only from Create because the constructor is private.
 */
using System.Runtime.InteropServices;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerProxyProperty : INodePropertyDescriptor<string>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerProxyProperty();
        }

        public static string GetName()
        {
            return "Container Proxy";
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

        private ContainerProxyProperty()
            : base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerProxy"), PropertySettings.None)
        {
        }
    }
}
