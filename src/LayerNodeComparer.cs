/*
 * Wraps a native comparer built from a layer path so that two paths can serve as keys in
 * hash-based collections. Push adds layers leaf first. Equals checks the native hashes first and
 * runs the native comparison only when they match, which keeps it consistent with GetHashCode.
 */
using System.Linq;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
	internal class LayerNodeComparer
	{
		private ManagedServices.LayerNodeComparerPtr mpComparer = new ManagedServices.LayerNodeComparerPtr();

		/// <summary>
		/// Adds the next layer of the path, leaf first.
		/// </summary>
		public unsafe void Push(ILayerEx* layer)
		{
			NativeMethods.PushLayer(mpComparer.Get(), layer->Handle);
		}

		#region Generic overrides
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool Equals(object from)
		{
			//! Equals on interop type.
			var to = from as LayerNodeComparer;
			// Null, or any object that is not a LayerNodeComparer, is unequal.
			if (null == to)
				return false;
			var toNative = to.mpComparer.Get();
			var native = mpComparer.Get();
			return NativeMethods.GetComparerHash(native) == NativeMethods.GetComparerHash(toNative) &&
				NativeMethods.CompareComparers(native, toNative) == 0;
		}

		public override unsafe int GetHashCode()
		{
			return NativeMethods.GetComparerHash(mpComparer.Get());
		}
		#endregion
	}
}
