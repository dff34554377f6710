/*
 * Gives scene-node traversal wrappers an identity based on their animatable handle and releases
 * their node reference on disposal. Equals compares handles, GetHashCode returns a stored value,
 * and Dispose runs base disposal before releasing the reference.
 */
using System;

namespace SceneExplorer
{
   public partial class INodeTraversalNode : MaxExplorerBindings.ReferenceTargetTraversalNode
   {
      #region Overrides
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      public override bool Equals(object other)
      {
          INodeTraversalNode node = other as INodeTraversalNode;
          if (null != node)
          {
              // Two wrappers are equal when they carry the same animatable handle, even if they
              // are different objects.
              return (mAnimatableHandle == node.mAnimatableHandle);
          }
          return false;
      }

      public override int GetHashCode()
      {
          // Returns the stored field rather than computing a value from the handle.
          return (mHashCode);
      }
      #endregion

      #region Internal Methods
      public void ForceCodeGeneration()
      {
          //this is needed by c++ for generating code
      }
      #endregion

      #region Protected Operations
      protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
      {
          if(disposing)
          {
              try
              {
              }
              finally
              {
                  try
                  {
                      base.Dispose(disposing);
                  }
                  finally
                  {
                      // The finally ensures the node reference is released even if base disposal
                      // throws; the finalizer path (disposing false) only runs base disposal.
                      mINodeReference.Dispose();
                  }
              }
          }
          else
              base.Dispose(disposing);
      }
      #endregion

      #region Data
      private int mHashCode;
      private uint mAnimatableHandle;
      private readonly ManagedServices.ClrINodeReference mINodeReference;
      #endregion
   }
}
