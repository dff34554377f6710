using System.ComponentModel;
using System.Text;
using System.Drawing;

using ClrStdMat2 = ManagedServices.StdMat2;
using ClrScene3dsMax = INode;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Property descriptor for wire color.
    /// </summary>
    public class WireColorProperty : INodePropertyDescriptor<Color>
    {
        #region Static Factory
        static public System.ComponentModel.PropertyDescriptor Create()
        {
            // Wire colour shows in the viewport, so edits are both undoable and redrawn.
            return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(new WireColorProperty()));
        }
        static public string GetName()
        {
            return SceneExplorerResources.GetResourceManager().GetString("WireColorProperty");
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Protected constructor
        /// </summary>
        protected WireColorProperty()
            : base(GetName())
        {
        }
        #endregion
    }
}
