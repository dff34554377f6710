using System.Resources;
using System.Runtime.InteropServices;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerLocalDefinitionProperty : INodePropertyDescriptor<string>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerLocalDefinitionProperty();
        }

        public static string GetName()
        {
            return "Container Local Definition";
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

        private ContainerLocalDefinitionProperty()
            : base(GetName(), ((ResourceManager)SceneExplorerResources.GetResourceManager()).GetString("ContainerLocalDefinition"), PropertySettings.None)
        {
        }
    }
}
