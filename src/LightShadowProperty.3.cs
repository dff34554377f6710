using System.ComponentModel;
using System.Text;

using ClrExplorerFramework = ExplorerFramework;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;
using ClrScene3dsMax = INode;

namespace SceneExplorer
{
    /// <summary>
    /// Toggles the shadow switch of a light.
    /// </summary>
    public class LightShadowProperty : INodePropertyDescriptor<bool>
    {
        #region Static Factory
        static public PropertyDescriptor Create()
        {
            // Layering runs from the inside out: the raw property, then undo support, then
            // hold/accept, with redraw outermost, so an edit is recorded and then redrawn.
            return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(new LightShadowProperty()));
        }
        static public string GetName()
        {
            System.Resources.ResourceManager rm
                = SceneExplorer.SceneExplorerResources.GetResourceManager();
            // The display name comes from the resources, so it changes with the UI language.
            return rm.GetString("ShadowOnProperty");
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Protected constructor
        /// </summary>
        protected LightShadowProperty()
            : base(GetName())
        {
        }
        #endregion
    }
}
