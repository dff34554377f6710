using ExplorerFramework;
using System.Resources;
using System.Runtime.InteropServices;

namespace SceneExplorer
{
    public class FrozenProperty : INodePropertyDescriptor<bool>
    {
        public FrozenProperty()
            : base("Frozen", ((ResourceManager)SceneExplorerResources.GetResourceManager()).GetString("FrozenProperty"), PropertySettings.Redraw | PropertySettings.Undoable)
        {
        }

        public static FrozenProperty Create()
        {
            return new FrozenProperty();
        }

        public static string GetName()
        {
            return "Frozen";
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsAvailableOnILayer()
        {
            return true;
        }
    }
}
