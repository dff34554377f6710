using System.Resources;

using ExplorerFramework;

namespace SceneExplorer
{
    public class ContainerLoadedProperty : INodePropertyDescriptor<bool>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new ContainerLoadedProperty();
        }

        public static string GetName()
        {
            return "Container Loaded";
        }

        private ContainerLoadedProperty()
            : base(GetName(), ((ResourceManager)SceneExplorerResources.GetResourceManager()).GetString("ContainerLoaded"), PropertySettings.Redraw)
        {
        }
    }
}
