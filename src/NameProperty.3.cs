using System.Text;

using ClrStdMat2 = ManagedServices.StdMat2;
using ClrScene3dsMax = INode;
using ClrExplorerFramework = ExplorerFramework;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Used to represent the names of INodes and to set them.
    /// </summary>
    public class NameProperty : INodePropertyDescriptor<object>
    {
        #region Static Factory
        static public System.ComponentModel.PropertyDescriptor Create()
        {
            // Only hold/accept wrapping with no redraw, since renaming does not change the
            // viewport.
            return new HoldAcceptPropertyDecorator(new NameProperty());
        }
        static public string GetName()
        {
            return SceneExplorerResources.GetResourceManager().GetString("NameProperty");
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Protected constructor
        /// </summary>
        protected NameProperty() : base(GetName())
        {
        }
        #endregion
    }
}
