// Part of the stand-in for the host application that loads this plug-in: the host's native
// types. Each is a small unmanaged struct holding a handle into the stand-in scene
// (ManagedServices.Scene), so a pointer to it stays valid for the life of the process.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ManagedServices;

/// <summary>A scene node of the host.</summary>
public unsafe struct INode
{
    public int Handle;

    /// <summary>The stand-in scene's record of this node.</summary>
    public SceneNode Record { get { return (SceneNode)Scene.Current.Find(Handle); } }
}

/// <summary>Anything the host can reference: a node or a layer.</summary>
public unsafe struct ReferenceTarget
{
    public int Handle;
}

/// <summary>A layer of the host.</summary>
public unsafe struct ILayer
{
    public int Handle;

    public SceneLayer Record { get { return (SceneLayer)Scene.Current.Find(Handle); } }
}

/// <summary>The extended layer interface; the same layer as ILayer.</summary>
public unsafe struct ILayerEx
{
    public int Handle;

    public SceneLayer Record { get { return (SceneLayer)Scene.Current.Find(Handle); } }
}

/// <summary>A modifier on a node: the stand-in knows the rigid-body modifier only.</summary>
public unsafe struct Modifier
{
    public int Handle;

    public SceneNode Owner { get { return (SceneNode)Scene.Current.Find(Handle); } }
}

/// <summary>A class id in two halves.</summary>
public struct Class_ID
{
    public uint PartA;
    public uint PartB;

    public Class_ID(uint partA, uint partB)
    {
        PartA = partA;
        PartB = partB;
    }
}

/// <summary>A table of node pointers, allocated in unmanaged memory.</summary>
public unsafe struct INodeTab
{
    private int mCount;
    private INode** mItems;

    public int Count { get { return mCount; } }

    public IntPtr get_Item(int index)
    {
        return (IntPtr)mItems[index];
    }

    [IndexerName("Node")]
    public INode* this[int index] { get { return mItems[index]; } }

    public static INodeTab* Create(IList<SceneNode> nodes)
    {
        INodeTab* tab = (INodeTab*)Marshal.AllocHGlobal(sizeof(INodeTab));
        tab->mCount = nodes.Count;
        tab->mItems = (INode**)Marshal.AllocHGlobal(IntPtr.Size * Math.Max(1, nodes.Count));
        for (int i = 0; i < nodes.Count; ++i)
            tab->mItems[i] = nodes[i].Native;
        return tab;
    }

    public static void Free(INodeTab* tab)
    {
        Marshal.FreeHGlobal((IntPtr)tab->mItems);
        Marshal.FreeHGlobal((IntPtr)tab);
    }
}

/// <summary>
/// A listener for the host's node notifications. Its first field is the slot where the plug-in
/// keeps a handle to its managed object.
/// </summary>
public unsafe struct NativeNotificationListener
{
    public IntPtr ManagedHandle;

    public delegate void NodesChangedCallback(NativeNotificationListener* listener, INodeTab* nodes);

    private static readonly Dictionary<IntPtr, NodesChangedCallback> sListeners = new Dictionary<IntPtr, NodesChangedCallback>();

    public static NativeNotificationListener* Allocate()
    {
        NativeNotificationListener* listener = (NativeNotificationListener*)Marshal.AllocHGlobal(sizeof(NativeNotificationListener));
        listener->ManagedHandle = IntPtr.Zero;
        return listener;
    }

    /// <summary>Registers the listener for the node-change notification.</summary>
    public static void Register(NativeNotificationListener* listener, NodesChangedCallback callback)
    {
        sListeners[(IntPtr)listener] = callback;
    }

    public static void Unregister(NativeNotificationListener* listener)
    {
        sListeners.Remove((IntPtr)listener);
    }

    /// <summary>Called by the scene when nodes changed.</summary>
    internal static void Broadcast(IList<SceneNode> nodes)
    {
        if (0 == sListeners.Count)
            return;
        INodeTab* tab = INodeTab.Create(nodes);
        try
        {
            foreach (var entry in new List<KeyValuePair<IntPtr, NodesChangedCallback>>(sListeners))
                entry.Value((NativeNotificationListener*)entry.Key, tab);
        }
        finally
        {
            INodeTab.Free(tab);
        }
    }
}

/// <summary>A native layer comparer: the handles of a layer path, leaf to root.</summary>
public unsafe struct LayerComparer
{
    public int Count;
    public int Capacity;
    public int* Handles;
}
