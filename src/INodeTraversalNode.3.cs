using System;

using ClrScene3dsMax = INode;
using ClrScene3dsMaxReference = ManagedServices.ClrINodeReference;
using ClrGeneralFramework = ManagedServices;

namespace SceneExplorer
{
   /// <summary>
   /// Wraps one scene node for the explorer tree; identity rests on the animatable handle, not on
   /// the managed wrapper instance.
   /// </summary>
   public class INodeTraversalNode : ExplorerFramework.TraversalNode
   {
      #region Overrides
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      public override bool Equals(object other)
      {
          INodeTraversalNode node = other as INodeTraversalNode;
          if (null != node)
          {
              // Two wrappers around the same scene node compare equal even when they are distinct
              // objects.
              return (mAnimatableHandle == node.mAnimatableHandle);
          }
          return false;
      }

      public override int GetHashCode()
      {
          // Returns the cached hash rather than one derived from the handle, so mHashCode must
          // agree for any two nodes that Equals treats as equal.
          return (mHashCode);
      }
      #endregion

      #region Internal Methods
      /// <summary>
      /// WARNING:  The pointer returned is transient.  It is volatile and the life time of the
      ///     pointer is unmannaged from the standpoint of the Garbage collector.  Do not save
      ///     this pointer and rely upon it.
      /// 
      /// Return null if the reference is null.
      /// </summary>
      /// <returns></returns>
      virtual public unsafe ClrScene3dsMax* GetDataNode()
      {
          // Copies the reference into a local so the null test and the conversion act on the same
          // value.
          ClrScene3dsMaxReference pINodeReference = mINodeReference;

          // A null reference yields a null pointer; callers must check before dereferencing.
          if (false == pINodeReference.IsNull())
          {
              ClrScene3dsMax* p3dsMax = pINodeReference;
              return p3dsMax;
          }

          return null;
      }
      /// <summary>
      /// WARNING: This smart pointer only works with 3ds Max Environments.
      /// </summary>
      /// <returns>3ds Max Scene Pointer : INode *</returns>
      virtual public unsafe Type GetDataNodeType()
      {
          // Reports the pointer type handed out by GetDataNode, so the two must change together.
          return typeof(ClrScene3dsMax*);
      }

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
              // The empty try keeps the cleanup below in a finally block.
              try
              {
              }
              finally
              {
                  try
                  {
                      // Base cleanup runs first, and the nested finally releases the node
                      // reference even if it throws.
                      base.Dispose(disposing);
                  }
                  finally
                  {
                      // The node reference is released only on an explicit Dispose, never from the
                      // finalizer path.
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
      private readonly ClrScene3dsMaxReference mINodeReference;
      #endregion
   }
}
