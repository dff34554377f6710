// Part of the stand-in for the host application that loads this plug-in: the host's managed
// bindings of its explorer (tree nodes over reference targets, trackers, redraw command, node
// helpers and the native helpers).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ExplorerFramework;
using ManagedServices;

namespace MaxExplorerBindings
{
    /// <summary>Receives the notifications sent to a tracked reference target.</summary>
    public interface ReferenceMessageObserver
    {
        void OnReferenceMessage(uint message);
        void OnShowDependencies();
    }

    /// <summary>Tracks a reference target: null once it is deleted, messages go to the observer.</summary>
    public unsafe class ReferenceTargetTracker : IDisposable
    {
        private SceneItem mItem;
        private readonly ReferenceMessageObserver mObserver;

        public ReferenceTargetTracker(ReferenceTarget* target, ReferenceMessageObserver observer = null)
        {
            mObserver = observer;
            mItem = null == target ? null : Scene.Current.Find(target->Handle);
            if (null != mItem)
            {
                mItem.Trackers.Add(HandleMessage);
                mItem.DependencyTrackers.Add(HandleShowDependencies);
            }
        }

        public ReferenceTarget* GetTarget()
        {
            return null == mItem ? null : mItem.Target;
        }

        private void HandleMessage(uint message)
        {
            if (Ids.NodeDeleted == message)
                Dispose();
            if (null != mObserver)
                mObserver.OnReferenceMessage(message);
        }

        private void HandleShowDependencies()
        {
            if (null != mObserver)
                mObserver.OnShowDependencies();
        }

        public void Dispose()
        {
            if (null != mItem)
            {
                mItem.Trackers.Remove(HandleMessage);
                mItem.DependencyTrackers.Remove(HandleShowDependencies);
            }
            mItem = null;
        }
    }

    /// <summary>A tree node over a host reference target (a node or a layer).</summary>
    public unsafe class ReferenceTargetTraversalNode : TraversalNode, ReferenceMessageObserver
    {
        private ReferenceTargetTracker mTargetTracker;

        public ReferenceTargetTraversalNode(ReferenceTarget* target)
        {
            mTargetTracker = new ReferenceTargetTracker(target, this);
        }

        public ReferenceTarget* GetTarget()
        {
            return null == mTargetTracker ? null : mTargetTracker.GetTarget();
        }

        public virtual void OnReferenceMessage(uint message)
        {
        }

        public virtual void OnShowDependencies()
        {
        }

        public override void DropReferences()
        {
            base.DropReferences();
            if (null != mTargetTracker)
                mTargetTracker.Dispose();
            mTargetTracker = null;
        }
    }

    /// <summary>Runs the command it wraps, then redraws the viewports once.</summary>
    public class RedrawViewportCommand : CommandDecoratorAdapter
    {
        public RedrawViewportCommand(Command decorated, bool completeRedraw = false) : base(decorated)
        {
            CompleteRedraw = completeRedraw;
        }

        public bool CompleteRedraw { get; private set; }

        public override void Execute()
        {
            base.Execute();
            Client3ds.ClrViewport.RedrawViews();
        }
    }

    /// <summary>A name the explorer sorts by.</summary>
    public class SortableName
    {
        public SortableName(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public static unsafe class NativeMethods
    {
        public static void PushLayer(LayerComparer* comparer, int handle)
        {
            if (comparer->Count == comparer->Capacity)
            {
                comparer->Capacity *= 2;
                comparer->Handles = (int*)Marshal.ReAllocHGlobal((IntPtr)comparer->Handles, (IntPtr)(sizeof(int) * comparer->Capacity));
            }
            comparer->Handles[comparer->Count++] = handle;
        }

        public static int GetComparerHash(LayerComparer* comparer)
        {
            int hash = 17;
            for (int i = 0; i < comparer->Count; ++i)
                hash = hash * 31 + comparer->Handles[i];
            return hash;
        }

        /// <summary>0 when both hold the same layer path.</summary>
        public static int CompareComparers(LayerComparer* first, LayerComparer* second)
        {
            if (first->Count != second->Count)
                return first->Count - second->Count;
            for (int i = 0; i < first->Count; ++i)
                if (first->Handles[i] != second->Handles[i])
                    return first->Handles[i] - second->Handles[i];
            return 0;
        }

        public static bool IsUsingDarkTheme()
        {
            return Scene.Current.DarkTheme;
        }
    }
}

namespace ExplorerFramework
{
    using MaxExplorerBindings;

    public static unsafe class INodeUtilities
    {
        private static SceneItem ItemOf(TraversalNode node)
        {
            ReferenceTargetTraversalNode target = node as ReferenceTargetTraversalNode;
            ReferenceTarget* pointer = null == target ? null : target.GetTarget();
            return null == pointer ? null : Scene.Current.Find(pointer->Handle);
        }

        /// <summary>True when every node is the scene's root node.</summary>
        public static bool IsOnlyRootNode(TraversalNode[] nodes)
        {
            return nodes.All(n => ItemOf(n) == Scene.Current.Root);
        }

        public static bool IsLayerNode(TraversalNode node)
        {
            return ItemOf(node) is SceneLayer;
        }

        /// <summary>Makes the scene's selection (nodes and layers) that of the given tree nodes.</summary>
        public static void SelectInScene(IEnumerable<TraversalNode> nodes)
        {
            List<SceneItem> items = nodes.Select(ItemOf).Where(i => null != i).ToList();
            Scene.Current.Selection.Clear();
            Scene.Current.Selection.AddRange(items.OfType<SceneNode>().Where(n => !n.IsRoot));
            MaxActionItemResolver.SelectedLayers.Clear();
            MaxActionItemResolver.SelectedLayers.AddRange(items.OfType<SceneLayer>());
        }

        public static int GetNodeAndSceneXRefChildCount(INode* parent)
        {
            SceneNode record = parent->Record;
            return record.Children.Count + record.XRefChildren.Count;
        }

        public static INode* GetNodeAndSceneXRefChild(INode* parent, int index)
        {
            SceneNode record = parent->Record;
            return index < record.Children.Count ? record.Children[index].Native : record.XRefChildren[index - record.Children.Count].Native;
        }
    }
}
