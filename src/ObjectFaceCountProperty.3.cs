using System.Text;

using ClrStdMat2 = ManagedServices.StdMat2;
using ClrScene3dsMax = INode;
using ClrExplorerFramework = ExplorerFramework;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;

namespace SceneExplorer
{
   /// <summary>
   /// Read-only face count of the object of an INode.
   /// </summary>
   public class ObjectFaceCountProperty : INodePropertyDescriptor<uint>
   {
      #region Static Factory
      static public System.ComponentModel.PropertyDescriptor Create()
      {
         // Not wrapped, because a read-only count has nothing to undo or redraw.
         return new ObjectFaceCountProperty();
      }
      static public string GetName()
      {
          return SceneExplorerResources.GetResourceManager().GetString("ObjectFaceCountProperty");
      }
      #endregion
      #region Overrides
      public override bool IsReadOnly
      {
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
         get
         {
            // Always read-only; the count is derived from the node's object.
            return true;
         }
      }
      /// <summary>
      /// Intentionally empty; writes to this property are ignored.
      /// </summary>
      protected override unsafe void DoINodeSetValue(ClrScene3dsMax * _pINode, uint _value)
      {
         //Always Read-Only!
      }
      #endregion
      #region Protected Methods
      /// <summary>
      /// Protected constructor
      /// </summary>
      protected ObjectFaceCountProperty() : base(GetName())
      {
      }
      #endregion
   }
}
