using System.Resources;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerOverrideProperty : INodePropertyDescriptor<bool>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerOverrideProperty();
        }

        public static string GetName()
        {
            return "Container Override";
        }

        private ContainerOverrideProperty()
            : base(GetName(), ((ResourceManager)SceneExplorerResources.GetResourceManager()).GetString("ContainerOverride"), PropertySettings.Redraw | PropertySettings.Undoable)
        {
        }
    }
}
