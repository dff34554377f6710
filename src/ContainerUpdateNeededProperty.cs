/*
 * Read-only string property descriptor for whether a container needs an update, keyed by GetName
 * and labelled from the ContainerUpdateNeeded resource. Its setter is a no-op, and the private
 * constructor leaves Create as the only public factory.
 */
using System.Runtime.InteropServices;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerUpdateNeededProperty : INodePropertyDescriptor<string>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerUpdateNeededProperty();
        }

        public static string GetName()
        {
            return "Container Update Needed";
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

        private ContainerUpdateNeededProperty()
            : base(GetName(), SceneExplorerResources.GetResourceManager().GetString("ContainerUpdateNeeded"), PropertySettings.None)
        {
        }
    }
}
