using System.Text;

using ClrStdMat2 = ManagedServices.StdMat2;
using ClrScene3dsMax = INode;
using ClrExplorerFramework = ExplorerFramework;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;

namespace SceneExplorer
{
   /// <summary>
   /// Read-only property telling whether an INode has a material.
   /// </summary>
   public class HasMaterialProperty : INodePropertyDescriptor<bool>
   {
      #region Static Factory
      static public System.ComponentModel.PropertyDescriptor Create()
      {
         // No undo or redraw wrapping, because this property cannot be edited.
         return new HasMaterialProperty();
      }
      static public string GetName()
      {
         return SceneExplorerResources.GetResourceManager().GetString("HasMaterialProperty");
      }
      #endregion
      #region Overrides
      public override bool IsReadOnly
      {
         [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
         get
         {
            // Always read-only, so the grid offers no editing for this column.
            return true;
         }
      }
      /// <summary>
      /// Intentionally empty; the value follows from the node's material and cannot be set here.
      /// </summary>
      protected override unsafe void DoINodeSetValue(ClrScene3dsMax * node, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value)
      {
      }
      #endregion
      #region Protected Methods
      /// <summary>
      /// Protected constructor
      /// </summary>
      protected HasMaterialProperty() : base(GetName())
      {
      }
     #endregion
   }
}
