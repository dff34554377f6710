/*
 * Ties native structures to managed objects by storing a GCHandle pointer in the first
 * pointer-sized slot of a native block: AllocHandle fills it, the getters read it and FreeHandle
 * releases it. On scene change, nodes that match the native selection list raise property-changed
 * events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ExplorerFramework;
using SceneExplorer;

internal class NativeInterop
{
	//--------------------------------------------------------------------------------
	// scene change handling for NativeNotificationListener
	//--------------------------------------------------------------------------------
	internal static unsafe void RaisePropertyChangedForNodes(NativeNotificationListener* listener, INodeTab* selectionList)
	{
		TraversalNode node;
		List<TraversalNode> nodes;
		NodeListPredicate predicate = null;
		nodes = null;
		node = null;
		// The listener's own first field serves as the handle slot, so it must already hold a
		// DataFacade handle; a disposed facade raises nothing.
		if (null != GetDataFacade(listener) && !GetDataFacade(listener).IsDisposed)
		{
			predicate = new NodeListPredicate(selectionList);
			nodes = GetDataFacade(listener).FindAll(predicate.IsInList);
			List<TraversalNode>.Enumerator enumerator = nodes.GetEnumerator();
			while (enumerator.MoveNext())
			{
				node = enumerator.Current;
				node.RaiseNodePropertyChanged();
			}
		}
	}

	//--------------------------------------------------------------------------------
	// handles that tie native objects to managed ones
	//--------------------------------------------------------------------------------
	internal static unsafe void* AllocHandle(void* root, object target)
	{
		// A normal, unpinned handle keeps target alive until FreeHandle runs.
		IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(target));
		*(IntPtr*)root = handle;
		return root;
	}

	internal static unsafe void FreeHandle(void* root)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)root);
		// Without this free, the target is never collected.
		handle.Free();
		*(IntPtr*)root = IntPtr.Zero;
	}

	internal static unsafe DataFacade GetDataFacade(void* root)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)root);
		// Throws InvalidCastException if the handle holds another type.
		return (DataFacade)handle.Target;
	}

	internal static unsafe NotificationListener GetNotificationListener(void* root)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)root);
		return (NotificationListener)handle.Target;
	}
}
