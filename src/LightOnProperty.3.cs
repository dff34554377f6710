using System.ComponentModel;
using System.Text;

using ClrExplorerFramework = ExplorerFramework;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;
using ClrScene3dsMax = INode;

namespace SceneExplorer
{
    /// <summary>
    /// Toggles the 'Scene Light On' switch of a light.
    /// </summary>
    public class LightOnProperty : INodePropertyDescriptor<bool>
    {
        #region Static Factory
        static public PropertyDescriptor Create()
        {
            // Same layering as the other light properties: undo inside, redraw outermost.
            return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(new LightOnProperty()));
        }
        static public string GetName()
        {
            System.Resources.ResourceManager rm
                = SceneExplorer.SceneExplorerResources.GetResourceManager();
            // The name is looked up once, at construction, and also feeds the undo text.
            return rm.GetString("LightOnProperty");
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Protected constructor
        /// </summary>
        protected LightOnProperty()
            : base(GetName())
        {
        }
        #endregion
    }
}
