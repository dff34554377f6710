// Part of the stand-in for the host application that loads this plug-in: the host's managed
// services (node references, macros, dynamics, paths, node cloning and linking).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ManagedServices
{
    /// <summary>A counted reference to a node; disposing it releases the reference.</summary>
    public unsafe class ClrINodeReference : IDisposable
    {
        private INode* mNode;

        public ClrINodeReference(INode* node)
        {
            mNode = node;
        }

        public bool IsNull()
        {
            return null == mNode;
        }

        public void Dispose()
        {
            mNode = null;
        }
    }

    /// <summary>Owns a native layer comparer.</summary>
    public unsafe class LayerNodeComparerPtr
    {
        private readonly LayerComparer* mComparer;

        public LayerNodeComparerPtr()
        {
            mComparer = (LayerComparer*)Marshal.AllocHGlobal(sizeof(LayerComparer));
            mComparer->Count = 0;
            mComparer->Capacity = 4;
            mComparer->Handles = (int*)Marshal.AllocHGlobal(sizeof(int) * 4);
        }

        public LayerComparer* Get()
        {
            return mComparer;
        }
    }

    /// <summary>A host action (a macro) that can be enabled and run.</summary>
    public class MaxActionItem
    {
        private readonly Func<bool> mIsEnabled;
        private readonly Action mExecute;

        public MaxActionItem(Func<bool> isEnabled, Action execute)
        {
            mIsEnabled = isEnabled;
            mExecute = execute;
        }

        public bool IsEnabled()
        {
            return mIsEnabled();
        }

        public void Execute()
        {
            mExecute();
        }
    }

    /// <summary>Finds the host's macros by name and category.</summary>
    public static class MaxActionItemResolver
    {
        private static readonly Dictionary<string, MaxActionItem> sMacros = new Dictionary<string, MaxActionItem>
        {
            { "Layers/SceneExplorerParentNode", new MaxActionItem(
                () => Scene.Current.Selection.Any(n => null != n.Layer.Parent) || SelectedLayers.Any(l => null != l.Parent),
                MoveSelectionToParentLayers) },
            { "Layers/SceneExplorerSetActiveLayerAsParentLayer", new MaxActionItem(
                () => SelectedLayers.Any(l => l != Scene.Current.ActiveLayer),
                () => { foreach (var layer in SelectedLayers.Where(l => l != Scene.Current.ActiveLayer)) layer.Parent = Scene.Current.ActiveLayer; }) },
        };

        /// <summary>The layers selected in the layer explorer; the host keeps them here.</summary>
        public static readonly List<SceneLayer> SelectedLayers = new List<SceneLayer>();

        public static MaxActionItem ResolveMacroItem(string name, string category, bool showErrors)
        {
            MaxActionItem item;
            return sMacros.TryGetValue(category + "/" + name, out item) ? item : null;
        }

        private static void MoveSelectionToParentLayers()
        {
            foreach (SceneNode node in Scene.Current.Selection.Where(n => null != n.Layer.Parent).ToArray())
                node.Layer = node.Layer.Parent;
            foreach (SceneLayer layer in SelectedLayers.Where(l => null != l.Parent).ToArray())
                layer.Parent = layer.Parent.Parent;
        }
    }

    /// <summary>The host's dynamics (rigid body) helper.</summary>
    public static class IPhysXHelper
    {
        public enum PhysXNodeSimulationState
        {
            PHYSX_NODE_SIM_DYNAMIC,
            PHYSX_NODE_SIM_KINEMATIC,
            PHYSX_NODE_SIM_STATIC
        }

        /// <summary>The node's rigid-body modifier, null when it has none.</summary>
        public static unsafe Modifier* GetRigidBodyModifier(INode* node)
        {
            SceneNode record = node->Record;
            return null == record.RigidBody ? null : record.RigidBodyModifier;
        }

        public static unsafe RigidBody GetRigidBody(Modifier* modifier)
        {
            return modifier->Owner.RigidBody;
        }

        public static unsafe void Changed(Modifier* modifier)
        {
            modifier->Owner.Changed(Ids.StateChanged);
        }
    }

    public static class UtilityMethods
    {
        /// <summary>The modifier's "on" parameter: 1 when enabled.</summary>
        public static unsafe int GetRigidBodyOnValue(Modifier* modifier)
        {
            return modifier->Owner.RigidBody.Enabled ? 1 : 0;
        }

        public static bool IsEnable(int value)
        {
            return 0 != value;
        }
    }

    /// <summary>Links nodes to new parents for the whole scene.</summary>
    public interface IGlobalNodeLinkManager : IDisposable
    {
        unsafe void Link(INode* child, INode* parent);
    }

    public class GlobalNodeLinkManager : IGlobalNodeLinkManager
    {
        public unsafe void Link(INode* child, INode* parent)
        {
            child->Record.AttachTo(parent->Record);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Clones nodes and remembers the clones it made.</summary>
    public class ClonedINodeManager : IDisposable
    {
        private readonly List<SceneNode> mClones = new List<SceneNode>();

        public unsafe INode* Clone(INode* node)
        {
            SceneNode clone = Scene.Current.Clone(node->Record);
            mClones.Add(clone);
            return clone.Native;
        }

        public void Dispose()
        {
            mClones.Clear();
        }
    }

    /// <summary>The host's folders.</summary>
    public static class PathSDK
    {
        public enum DirectoryID
        {
            ScriptsLibrary
        }

        public static string GetDirectoryPath(DirectoryID id)
        {
            return Scene.Current.ScriptsPath;
        }

        public static string GetUiWritePath()
        {
            return Scene.Current.UiWritePath;
        }
    }

    /// <summary>The host's file picker: answers with the path the host was given.</summary>
    public static class FilePicker
    {
        public static string PickOpenFile(string filter)
        {
            return Scene.Current.FilePickerAnswer;
        }
    }
}
