// Part of the stand-in for the host application that loads this plug-in: its scene, one per
// process, in managed memory. Native pointers (INode*, ILayer*) hold handles into it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;

namespace ManagedServices
{
    /// <summary>The stand-in's super class ids, class ids and notification codes.</summary>
    public static class Ids
    {
        public const uint GeomObject = 0x10, Shape = 0x40, Light = 0x30, Camera = 0x20, Helper = 0x50, WsmObject = 0x60, System = 0x70;
        public static readonly Class_ID Bone = new Class_ID(0x28bf6e8d, 0x2ecca840);
        public static readonly Class_ID XRef = new Class_ID(0x92aab38c, 0x00000001);
        public static readonly Class_ID Container = new Class_ID(0x1ac4e6f2, 0x56d1b5c9);
        public static readonly Class_ID Root = new Class_ID(0x00000001, 0x00000000);
        public static readonly Class_ID Target = new Class_ID(0x00001020, 0x00000000);

        /// <summary>Hierarchy notifications.</summary>
        public const uint ChildrenChanged = 32, NodeDeleted = 246;
        /// <summary>Node property notifications.</summary>
        public const uint NameChanged = 80, ColorChanged = 247, DisplayChanged = 258, LightChanged = 528,
            GroupChanged = 576, MaterialChanged = 577, StateChanged = 592;
    }

    public class LightData
    {
        public bool On = true, ShadowOn;
        public Color Color = Color.White;
        public float Multiplier = 1f, MapBias = 1f, SampleRange = 4f;
        public int ShadowType, MapSize = 512;
    }

    /// <summary>A container's state, as its commands and columns read and write it.</summary>
    public class ContainerData
    {
        public string Inherited, LocalDefinition, SourceDefinition, SourceRules = "Only Edit in Place";
        public bool Loaded = true, Open = true, Override, Editing;
        public int Saves, Updates, Reloads, Merges;
    }

    public class RigidBody
    {
        public bool Enabled = true, Baked, Captured;
        public IPhysXHelper.PhysXNodeSimulationState Mode = IPhysXHelper.PhysXNodeSimulationState.PHYSX_NODE_SIM_DYNAMIC;
    }

    [Flags]
    public enum DisplayFlags
    {
        None = 0, Hidden = 1, Frozen = 2, SeeThrough = 4, BoxMode = 8, BackfaceCull = 16, AllEdges = 32,
        VertexTicks = 64, Trajectory = 128, IgnoreExtents = 256, FrozenWithMaterial = 512, VertexColors = 1024,
        Illuminate = 2048, Locked = 4096, Shadowing = 8192
    }

    /// <summary>Something the scene can point at with a handle.</summary>
    public abstract class SceneItem
    {
        public readonly int Handle;
        internal readonly List<Action<uint>> Trackers = new List<Action<uint>>();
        internal readonly List<Action> DependencyTrackers = new List<Action>();

        protected SceneItem()
        {
            Handle = Scene.Current.Add(this);
        }

        public abstract unsafe ReferenceTarget* Target { get; }

        /// <summary>Sends a notification code to whatever tracks this item.</summary>
        public virtual void Notify(uint message)
        {
            foreach (var tracker in Trackers.ToArray())
                tracker(message);
        }
    }

    public unsafe class SceneNode : SceneItem
    {
        private string mName;
        private SceneNode mParent;
        private Color mWireColor = Color.Gray;
        private DisplayFlags mFlags;
        private string mMaterial;
        private SceneLayer mLayer;

        public readonly INode* Native;
        public readonly List<SceneNode> Children = new List<SceneNode>();
        public readonly List<SceneNode> XRefChildren = new List<SceneNode>();
        public readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();
        public uint SuperClassId;
        public Class_ID ClassId;
        public int FaceCount;
        public LightData Light;
        public ContainerData Container;
        public RigidBody RigidBody;
        public SceneNode TargetOf;
        public bool GroupHead, GroupMember, GroupOpen;
        /// <summary>The scene file an xref'd node comes from; null for the scene's own nodes.</summary>
        public string XRefScene;
        public bool IsSceneXRef { get { return null != XRefScene; } }
        public readonly Modifier* RigidBodyModifier;

        public SceneNode(string name, uint superClassId, Class_ID classId)
        {
            mName = name;
            SuperClassId = superClassId;
            ClassId = classId;
            Native = (INode*)Marshal.AllocHGlobal(sizeof(INode));
            Native->Handle = Handle;
            RigidBodyModifier = (Modifier*)Marshal.AllocHGlobal(sizeof(Modifier));
            RigidBodyModifier->Handle = Handle;
            mLayer = Scene.Current.DefaultLayer;
        }

        public override ReferenceTarget* Target { get { return (ReferenceTarget*)Native; } }

        public string Name { get { return mName; } set { mName = value; Changed(Ids.NameChanged); } }
        public Color WireColor { get { return mWireColor; } set { mWireColor = value; Changed(Ids.ColorChanged); } }
        public string Material { get { return mMaterial; } set { mMaterial = value; Changed(Ids.MaterialChanged); } }
        public SceneLayer Layer { get { return mLayer; } set { mLayer = value; Changed(Ids.StateChanged); } }
        public SceneNode Parent { get { return mParent; } }
        public bool IsRoot { get { return this == Scene.Current.Root; } }

        public bool GetFlag(DisplayFlags flag)
        {
            return flag == (mFlags & flag);
        }

        public void SetFlag(DisplayFlags flag, bool on)
        {
            mFlags = on ? (mFlags | flag) : (mFlags & ~flag);
            Changed(Ids.DisplayChanged);
        }

        /// <summary>Moves this node under another parent (the root when null).</summary>
        public void AttachTo(SceneNode parent)
        {
            parent = parent ?? Scene.Current.Root;
            SceneNode old = mParent;
            if (null != old)
            {
                old.Children.Remove(this);
                old.Notify(Ids.ChildrenChanged);
            }
            mParent = parent;
            parent.Children.Add(this);
            parent.Notify(Ids.ChildrenChanged);
        }

        /// <summary>Tells trackers and the notification listeners that this node changed.</summary>
        public void Changed(uint message)
        {
            Notify(message);
            NativeNotificationListener.Broadcast(new[] { this });
        }

        /// <summary>A light value of the node, null when the node is no light.</summary>
        public object ReadLight<T>(Func<LightData, T> read)
        {
            return null == Light ? null : (object)read(Light);
        }

        /// <summary>Changes the node's light; a node that is no light is left as it is.</summary>
        public void ChangeLight(Action<LightData> change)
        {
            if (null != Light)
            {
                change(Light);
                Changed(Ids.LightChanged);
            }
        }

        /// <summary>A container value of the node, null when the node is no container.</summary>
        public object ReadContainer<T>(Func<ContainerData, T> read)
        {
            return null == Container ? null : (object)read(Container);
        }

        /// <summary>Changes the node's container; a node that is no container is left as it is.</summary>
        public void ChangeContainer(Action<ContainerData> change)
        {
            if (null != Container)
            {
                change(Container);
                Changed(Ids.StateChanged);
            }
        }

        /// <summary>The host's "show dependencies" on this node.</summary>
        public void ShowDependencies()
        {
            foreach (var tracker in DependencyTrackers.ToArray())
                tracker();
        }
    }

    public unsafe class SceneLayer : SceneItem
    {
        private bool mFrozen;
        public readonly ILayer* Native;
        public string Name;
        public SceneLayer Parent;

        public SceneLayer(string name, SceneLayer parent)
        {
            Name = name;
            Parent = parent;
            Native = (ILayer*)Marshal.AllocHGlobal(sizeof(ILayer));
            Native->Handle = Handle;
        }

        public override ReferenceTarget* Target { get { return (ReferenceTarget*)Native; } }

        public bool Frozen { get { return mFrozen; } set { mFrozen = value; Notify(Ids.StateChanged); } }
        public IEnumerable<SceneLayer> ChildLayers { get { return Scene.Current.Layers.Where(l => l.Parent == this); } }
        public IEnumerable<SceneNode> Nodes { get { return Scene.Current.AllNodes.Where(n => n.Layer == this); } }
    }

    /// <summary>The scene: nodes, layers, selection, undo, redraws and the host's few settings.</summary>
    public class Scene
    {
        public static readonly Scene Current;

        static Scene()
        {
            Current = new Scene();
            Current.Reset();
        }

        private readonly Dictionary<int, SceneItem> mItems = new Dictionary<int, SceneItem>();
        private int mNextHandle = 1;

        public readonly List<SceneLayer> Layers = new List<SceneLayer>();
        public readonly List<SceneNode> Selection = new List<SceneNode>();
        public readonly Dictionary<string, List<SceneNode>> NamedSelectionSets = new Dictionary<string, List<SceneNode>>();
        public readonly List<string> UndoEntries = new List<string>();
        public SceneLayer DefaultLayer;
        public SceneLayer ActiveLayer;
        public SceneNode Root;
        public int RedrawCount;
        public string CurrentMaterial;
        public string TrackViewName, TrackViewLayout;
        public readonly List<SceneNode> TrackViewNodes = new List<SceneNode>();
        public bool DependentsFlagged;
        public bool DarkTheme;
        public string ScriptsPath = ".", UiWritePath = ".";
        public string FileName = "Untitled";
        /// <summary>The path the host's file picker answers with.</summary>
        public string FilePickerAnswer;

        private Scene()
        {
        }

        public IEnumerable<SceneNode> AllNodes
        {
            get { return mItems.Values.OfType<SceneNode>().Where(n => n != Root && null != n.Parent).ToList(); }
        }

        internal int Add(SceneItem item)
        {
            int handle = mNextHandle++;
            mItems[handle] = item;
            return handle;
        }

        public SceneItem Find(int handle)
        {
            SceneItem item;
            return mItems.TryGetValue(handle, out item) ? item : null;
        }

        /// <summary>Empties the scene: a root node and the default layer "0".</summary>
        public void Reset()
        {
            mItems.Clear();
            Layers.Clear();
            Selection.Clear();
            NamedSelectionSets.Clear();
            UndoEntries.Clear();
            mUndoRestores.Clear();
            mHolds.Clear();
            TrackViewNodes.Clear();
            RedrawCount = 0;
            CurrentMaterial = TrackViewName = TrackViewLayout = FilePickerAnswer = null;
            DependentsFlagged = DarkTheme = false;
            DefaultLayer = ActiveLayer = CreateLayer("0", null);
            Root = new SceneNode("Scene Root", Ids.System, Ids.Root);
        }

        public SceneLayer CreateLayer(string name, SceneLayer parent)
        {
            SceneLayer layer = new SceneLayer(name, parent);
            Layers.Add(layer);
            if (null != parent)
                parent.Notify(Ids.ChildrenChanged);
            return layer;
        }

        public SceneNode CreateNode(string name, uint superClassId, Class_ID classId, SceneNode parent)
        {
            SceneNode node = new SceneNode(name, superClassId, classId);
            node.Layer = ActiveLayer;
            node.AttachTo(parent);
            return node;
        }

        /// <summary>Deletes a node; its children go to its parent.</summary>
        public void Delete(SceneNode node)
        {
            SceneNode parent = node.Parent;
            foreach (SceneNode child in node.Children.ToArray())
                child.AttachTo(parent);
            parent.Children.Remove(node);
            Selection.Remove(node);
            mItems.Remove(node.Handle);
            node.Notify(Ids.NodeDeleted);
            parent.Notify(Ids.ChildrenChanged);
        }

        /// <summary>A copy of the node under the same parent.</summary>
        public SceneNode Clone(SceneNode node)
        {
            SceneNode copy = CreateNode(node.Name, node.SuperClassId, node.ClassId, node.Parent);
            copy.FaceCount = node.FaceCount;
            copy.WireColor = node.WireColor;
            copy.Material = node.Material;
            copy.Layer = node.Layer;
            return copy;
        }

        public void Select(SceneNode node)
        {
            if (!Selection.Contains(node))
                Selection.Add(node);
        }

        /// <summary>Groups the nodes under a new group head, which the scene selects alone.</summary>
        public SceneNode Group(IList<SceneNode> nodes, string name)
        {
            SceneNode head = CreateNode(name, Ids.Helper, new Class_ID(0x120, 0), nodes[0].Parent);
            head.GroupHead = true;
            foreach (SceneNode node in nodes)
            {
                node.AttachTo(head);
                node.GroupMember = true;
            }
            Selection.Clear();
            Selection.Add(head);
            return head;
        }

        public void SetGroupOpen(SceneNode head, bool open)
        {
            head.GroupOpen = open;
            head.Changed(Ids.GroupChanged);
        }

        /// <summary>Dissolves a group: its members go to the head's parent and the head is deleted.</summary>
        public void Ungroup(SceneNode head)
        {
            foreach (SceneNode member in head.Children.ToArray())
                member.GroupMember = false;
            Delete(head);
        }

        /// <summary>Takes a member out of its group, to the group's parent.</summary>
        public void Detach(SceneNode member)
        {
            member.GroupMember = false;
            member.AttachTo(member.Parent.Parent);
        }

        /// <summary>A new container node holding the nodes.</summary>
        public SceneNode CreateContainer(IList<SceneNode> nodes)
        {
            SceneNode container = CreateNode("Container" + (mNextHandle), Ids.Helper, Ids.Container, null);
            container.Container = new ContainerData();
            foreach (SceneNode node in nodes)
                node.AttachTo(container);
            return container;
        }

        public void OpenTrackView(string name, string layout, IEnumerable<SceneNode> nodes)
        {
            TrackViewName = name;
            TrackViewLayout = layout;
            TrackViewNodes.Clear();
            TrackViewNodes.AddRange(nodes);
        }

        /// <summary>Undo: the host's hold. Put records only between Begin and Accept.</summary>
        private readonly Stack<List<Action>> mHolds = new Stack<List<Action>>();
        private readonly List<List<Action>> mUndoRestores = new List<List<Action>>();

        public bool Holding { get { return 0 < mHolds.Count; } }

        public void BeginHold()
        {
            mHolds.Push(new List<Action>());
        }

        public void Put(Action restore)
        {
            if (Holding)
                mHolds.Peek().Add(restore);
        }

        public void AcceptHold(string label)
        {
            List<Action> restores = mHolds.Pop();
            if (Holding)
                mHolds.Peek().AddRange(restores);
            else
            {
                UndoEntries.Add(label);
                mUndoRestores.Add(restores);
            }
        }

        public void CancelHold()
        {
            mHolds.Pop();
        }

        /// <summary>Undoes the last entry.</summary>
        public void Undo()
        {
            // An empty undo list throws in this stub, as index -1 is read; the host's undo does
            // nothing when there is nothing to undo.
            int last = UndoEntries.Count - 1;
            List<Action> restores = mUndoRestores[last];
            UndoEntries.RemoveAt(last);
            mUndoRestores.RemoveAt(last);
            for (int i = restores.Count - 1; 0 <= i; --i)
                restores[i]();
        }
    }
}
