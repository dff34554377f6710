using System.Resources;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerOpenProperty : INodePropertyDescriptor<bool>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerOpenProperty();
        }

        public static string GetName()
        {
            return "Container Open";
        }

        private ContainerOpenProperty()
            : base(GetName(), ((ResourceManager)SceneExplorerResources.GetResourceManager()).GetString("ContainerOpen"), PropertySettings.Redraw)
        {
        }
    }
}
