using ExplorerFramework;
using MaxExplorerBindings;
using ManagedServices;

namespace SceneExplorer
{
    public class DynamicsFilterItem : FilterItem
    {
        public DynamicsFilterItem()
        {
        }
    }
}
