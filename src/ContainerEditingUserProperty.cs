/*
 * Read-only string property descriptor for a node, labelled with the ContainerEditingUser resource
 * string and keyed by the fixed name from GetName. The constructor is private, so Create is the
 * way to obtain one, and setting a value does nothing.
 */
using System.Runtime.InteropServices;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerEditingUserProperty : INodePropertyDescriptor<string>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerEditingUserProperty();
        }

        public static string GetName()
        {
            return "Container Editing User";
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

        private ContainerEditingUserProperty()
            : base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerEditingUser"), PropertySettings.None)
        {
        }
    }
}
