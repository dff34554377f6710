using System.ComponentModel;
using System.Text;

using ClrExplorerFramework = ExplorerFramework;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;
using ClrScene3dsMax = INode;

namespace SceneExplorer
{
    /// <summary>
    /// The intensity multiplier of a light.
    /// </summary>
    public class LightMultiplierProperty : INodePropertyDescriptor<float>
    {
        #region Static Factory
        static public PropertyDescriptor Create()
        {
            // Same layering as the other light properties, so multiplier edits are undoable and
            // redraw the viewport.
            return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(new LightMultiplierProperty()));
        }
        static public string GetName()
        {
            System.Resources.ResourceManager rm
                = SceneExplorer.SceneExplorerResources.GetResourceManager();
            return rm.GetString("LightMultiplierProperty");
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Protected constructor
        /// </summary>
        protected LightMultiplierProperty()
            : base(GetName())
        {
        }
        #endregion
    }
}
