// Plays the host's part: reads host actions from a file, one a line, drives the plug-in's real
// classes over the stand-in scene and prints what the explorer shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using ExplorerFramework;
using ManagedServices;
using SceneExplorer;

/// <summary>
/// Runs host actions one at a time against shared static state: Main feeds each line to Do, which
/// dispatches on the first word. Every action that looks up tree nodes, selects or runs a command
/// goes through the current sExplorer. sRegistry supplies both the editable properties and the
/// printed columns.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Maps the command word to a factory; a ":variant" suffix picks a second factory, e.g.
    /// "OpenContainerCommand:close" calls OpenContainerCommand.Create(false,
    /// "CloseContainerCommandName"). Each lookup calls the factory, so every "command" line gets a
    /// new command object.
    /// </summary>
    private static readonly Dictionary<string, Func<Command>> sCommands = new Dictionary<string, Func<Command>>
    {
        { "SelectNodeCommand", SelectNodeCommand.Create },
        { "PullSelectionCommand", PullSelectionCommand.Create },
        { "DeleteFromSceneCommand", DeleteFromSceneCommand.Create },
        { "DisplayNodeInTrackViewCommand", DisplayNodeInTrackViewCommand.Create },
        { "AssignMaterialCommand", AssignMaterialCommand.Create },
        { "CutNodesCommand", CutNodesCommand.Create },
        { "PasteINodesCommand", PasteINodesCommand.Create },
        { "CreateGroupCommand", CreateGroupCommand.Create },
        { "OpenGroupCommand", OpenGroupCommand.Create },
        { "CloseGroupCommand", CloseGroupCommand.Create },
        { "UnGroupGroupCommand", UnGroupGroupCommand.Create },
        { "ExcludeFromGroupCommand", ExcludeFromGroupCommand.Create },
        { "SetExplorerAsGlobalCommand", SetExplorerAsGlobalCommand.Create },
        { "SetExplorerAsLocalCommand", SetExplorerAsLocalCommand.Create },
        { "CreateContainerFromSelectionCommand", CreateContainerFromSelectionCommand.Create },
        { "AddToContainerCommand", AddToContainerCommand.Create },
        { "RemoveFromContainerCommand", RemoveFromContainerCommand.Create },
        { "OpenContainerCommand", () => OpenContainerCommand.Create(true, "OpenContainerCommandName") },
        { "OpenContainerCommand:close", () => OpenContainerCommand.Create(false, "CloseContainerCommandName") },
        { "EditContainerCommand", EditContainerCommand.Create },
        { "LoadContainerCommand", LoadContainerCommand.Create },
        { "UnloadContainerCommand", UnloadContainerCommand.Create },
        { "ReloadContainerCommand", ReloadContainerCommand.Create },
        { "UpdateContainerCommand", UpdateContainerCommand.Create },
        { "SaveContainerCommand", SaveContainerCommand.Create },
        { "MakeUniqueContainerCommand", MakeUniqueContainerCommand.Create },
        { "MergeLastContainerCommand", MergeLastContainerCommand.Create },
        { "InheritContainerCommand", InheritContainerCommand.Create },
        { "CreateNewLayerCommand", CreateNewLayerCommand.Create },
        { "AddToLayerCommand", AddToLayerCommand.Create },
        { "FreezeAllLayerCommand", FreezeAllLayerCommand.CreateFreezeAllLayerCommand },
        { "FreezeAllLayerCommand:unfreeze", FreezeAllLayerCommand.CreateUnfreezeAllLayerCommand },
        { "AddToParentCommand", AddToParentCommand.Create },
        { "SetActiveLayerAsParentLayerCommand", SetActiveLayerAsParentLayerCommand.Create },
        { "DynamicsEnableCommand", DynamicsEnableCommand.CreateEnableDynamicCommand },
        { "DynamicsEnableCommand:disable", DynamicsEnableCommand.CreateDisableDynamicCommand },
        { "DynamicsBakeCommand", DynamicsBakeCommand.CreateBakingCommand },
        { "DynamicsBakeCommand:unbake", DynamicsBakeCommand.CreateUnbakingCommand },
        { "DynamicsCaptureTransformsCommand", DynamicsCaptureTransformsCommand.Create },
        { "DynamicsSetModeCommand", DynamicsSetModeCommand.CreateDynamicCommand },
        { "DynamicsSetModeCommand:kinematic", DynamicsSetModeCommand.CreateKinematicCommand },
        { "DynamicsSetModeCommand:static", DynamicsSetModeCommand.CreateStaticCommand },
        { "ShowDependenciesCommand", ShowDependenciesCommand.Create },
    };

    /// <summary>
    /// Several kind words share a super class id (bone and container use Helper, xref and target
    /// use GeomObject); CreateNode tells them apart by the class id it picks separately.
    /// </summary>
    private static readonly Dictionary<string, uint> sKinds = new Dictionary<string, uint>
    {
        { "geometry", Ids.GeomObject }, { "shape", Ids.Shape }, { "light", Ids.Light }, { "camera", Ids.Camera },
        { "helper", Ids.Helper }, { "spacewarp", Ids.WsmObject }, { "bone", Ids.Helper }, { "xref", Ids.GeomObject },
        { "container", Ids.Helper }, { "target", Ids.GeomObject },
    };

    private static readonly NodePropertyRegistry sRegistry = NodePropertyRegistry.GetInstance();
    /// <summary>
    /// One filter model for the whole run. The "filter" action enables filters and nothing here
    /// disables them. Only Show and Print consult it, so it marks printed rows rather than removing
    /// them.
    /// </summary>
    private static readonly SceneExplorerFilterModel sFilter = new SceneExplorerFilterModel();
    /// <summary>
    /// UseTree replaces this on every "tree" action; selections made in the old explorer do not
    /// carry over.
    /// </summary>
    private static SceneExplorerExplorer sExplorer;
    /// <summary>
    /// Cached so repeated "showdeps" lines reuse one command; UseTree clears it so the next
    /// "showdeps" builds a new one.
    /// </summary>
    private static Command sShowDependencies;

    private static int Main(string[] args)
    {
        // Returns 2 on a wrong argument count; otherwise it returns 0 even when some actions
        // failed.
        if (1 != args.Length)
        {
            Console.Error.WriteLine("usage: Example.exe ACTIONS-FILE");
            return 2;
        }
        Scene.Current.FilePickerAnswer = "definitions/Street.maxc";
        // Builds the node-hierarchy explorer before the first action, because select, command and
        // show all dereference sExplorer.
        UseTree(false);
        foreach (string line in File.ReadAllLines(args[0]))
        {
            // Runs of spaces collapse, so "node  Box  geometry" gives three words; blank lines and
            // lines whose first word starts with "#" are skipped.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (0 == words.Length || words[0].StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            try
            {
                Do(words);
            }
            catch (Exception error)
            {
                // A short line such as "tree" alone fails on words[1] and prints "a word is
                // missing". Effects made before the failure stay, and the next line still runs.
                Console.WriteLine("error: " + (error is IndexOutOfRangeException ? "a word is missing" : error.Message));
            }
        }
        return 0;
    }

    private static void Do(string[] words)
    {
        switch (words[0])
        {
            case "node": CreateNode(words); break;
            // "layer NAME [PARENT]": the parent layer must already exist, or FindLayer throws
            // before anything is created.
            case "layer": Scene.Current.CreateLayer(words[1], words.Length > 2 ? FindLayer(words[2]) : null); break;
            // Only "tree layers" selects the layer tree; any other second word gives the node
            // tree.
            case "tree": UseTree("layers" == words[1]); break;
            // ToList resolves every name before SelectNodes is called, so one unknown name throws
            // and leaves the selection unchanged.
            case "select": sExplorer.SelectNodes(words.Skip(1).Select(FindTreeNode).ToList()); break;
            case "command": RunCommand(words); break;
            case "set": SetProperty(words); break;
            case "filter": Filter(words[1]).Enabled = true; break;
            case "showdeps": Run(sShowDependencies ?? (sShowDependencies = ShowDependenciesCommand.Create()), null); break;
            case "show": Show(); break;
            default: throw new ArgumentException("unknown action " + words[0]);
        }
    }

    /// <summary>node NAME KIND [parent=P] [layer=L] [faces=N] [material=M] [target-of=N] [rigidbody] [hidden] [frozen]</summary>
    private static void CreateNode(string[] words)
    {
        // Options are the words after the kind; "faces=12 hidden" gives {faces: "12", hidden: ""}.
        // A repeated key makes ToDictionary throw. Text after a second "=" is dropped.
        Dictionary<string, string> options = words.Skip(3).Select(w => w.Split('=')).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
        uint superClassId;
        // An unknown or missing kind throws before any node is created.
        if (words.Length < 3 || !sKinds.TryGetValue(words[2], out superClassId))
            throw new ArgumentException("unknown node kind");
        // Picks the class id that separates bone, xref and container from the other kinds sharing
        // their super class; every other kind gets Class_ID(1, 1).
        Class_ID classId = "bone" == words[2] ? Ids.Bone : "xref" == words[2] ? Ids.XRef : "container" == words[2] ? Ids.Container : new Class_ID(1, 1);
        string value;
        // The parent is looked up by name among all scene nodes, and a missing parent throws
        // before creation. From here on, a failing option leaves the node in the scene with only
        // the earlier options applied.
        SceneNode node = Scene.Current.CreateNode(words[1], superClassId, classId, options.TryGetValue("parent", out value) ? FindNode(value) : null);
        if ("light" == words[2]) node.Light = new LightData();
        // The definition is named after the node, e.g. node "Street" gets "Street.maxc".
        if ("container" == words[2]) node.Container = new ContainerData { LocalDefinition = words[1] + ".maxc" };
        if (options.TryGetValue("layer", out value)) node.Layer = FindLayer(value);
        // A non-numeric value makes int.Parse throw, leaving the node created without the options
        // that follow.
        if (options.TryGetValue("faces", out value)) node.FaceCount = int.Parse(value);
        if (options.TryGetValue("material", out value)) node.Material = value;
        if (options.TryGetValue("target-of", out value)) node.TargetOf = FindNode(value);
        // rigidbody, hidden and frozen only test whether the key is present, so "hidden=no" still
        // hides the node.
        if (options.ContainsKey("rigidbody")) node.RigidBody = new RigidBody();
        if (options.ContainsKey("hidden")) node.SetFlag(DisplayFlags.Hidden, true);
        if (options.ContainsKey("frozen")) node.SetFlag(DisplayFlags.Frozen, true);
    }

    private static void UseTree(bool layers)
    {
        // The old explorer's data facade is disposed before the explorer is replaced.
        if (null != sExplorer)
            sExplorer.DataFacade.Dispose();
        Traversal traversal = layers ? (Traversal)new LayerTraversal() : new INodeTraversal();
        sExplorer = new SceneExplorerExplorer(new SceneExplorerDataFacade("Scene Explorer", traversal, sRegistry));
        sShowDependencies = null;
    }

    /// <summary>command CLASS[:VARIANT] [TARGET]</summary>
    private static void RunCommand(string[] words)
    {
        Func<Command> create;
        if (!sCommands.TryGetValue(words[1], out create))
            throw new ArgumentException("unknown command " + words[1]);
        // inner walks down the decorator chain to the innermost wrapped command; command stays the
        // outer one that is run.
        Command command = create(), inner = command;
        while (inner is CommandDecoratorAdapter)
            inner = ((CommandDecoratorAdapter)inner).Decorated;
        // Takes the outer command if it is a NodeCommand, else the innermost one. Without a TARGET
        // word, Node keeps whatever the factory set.
        NodeCommand nodeCommand = (command as NodeCommand) ?? (inner as NodeCommand);
        if (null != nodeCommand && words.Length > 2)
            nodeCommand.Node = FindTreeNode(words[2]);
        // Only the outer command is checked here; it receives the whole current selection whatever
        // TARGET says.
        NodeCollectionCommand collectionCommand = command as NodeCollectionCommand;
        if (null != collectionCommand)
            collectionCommand.NodeCollection = sExplorer.GetSelectedNodes();
        Run(command, words[1]);
    }

    private static void Run(Command command, string label)
    {
        // Snapshots the undo and redraw counts so the report can tell whether Execute added an
        // undo entry or redrew the viewports.
        int undo = Scene.Current.UndoEntries.Count, redraws = Scene.Current.RedrawCount;
        if (command.Explorer != sExplorer)
            command.Explorer = sExplorer;
        // An invalid command is reported and returns without executing or refreshing.
        if (!command.IsValid())
        {
            Console.WriteLine("  {0}: not valid now", command.Name);
            return;
        }
        command.Execute();
        // Refreshes so the tree reflects the command's changes before the next action looks nodes
        // up.
        sExplorer.DataFacade.Refresh();
        Console.WriteLine("  ran {0}{1}{2}{3}", command.Name,
            Scene.Current.UndoEntries.Count > undo ? ", undo entry '" + Scene.Current.UndoEntries.Last() + "'" : "",
            Scene.Current.RedrawCount > redraws ? ", viewports redrawn" : "",
            command is ICheckable ? ", checked: " + ((ICheckable)command).Checked + ", dependents flagged: " + Scene.Current.DependentsFlagged : "");
    }

    /// <summary>set PROPERTY NODE VALUE (spaces in the property name as underscores)</summary>
    private static void SetProperty(string[] words)
    {
        // Underscores stand for spaces, so "set Wire_Color Box Red" looks up "Wire Color".
        PropertyDescriptor property = sRegistry.GetProperty(words[1].Replace('_', ' '));
        if (null == property)
            throw new ArgumentException("unknown property " + words[1]);
        // The value is every word after the node name, rejoined with single spaces.
        string text = string.Join(" ", words.Skip(3));
        // Properties typed object take the raw text; the others convert through their type
        // converter in the invariant culture, e.g. "12" for an int. Bad text throws before
        // anything is set.
        object value = typeof(object) == property.PropertyType ? text : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text);
        TraversalNode node = FindTreeNode(words[2]);
        property.SetValue(node, value);
        // Reads the value back after writing, so the line shows what the property reports, which
        // can differ from the text given.
        Console.WriteLine("  {0} of {1} is now {2}", property.DisplayName, NameOf(node), Format(property.GetValue(node)));
    }

    private static IFilterItem Filter(string name)
    {
        // Reflection on the model's public property with exactly this name, e.g. "filter Hidden".
        // A property whose value is not an IFilterItem counts as unknown.
        var property = typeof(SceneExplorerFilterModel).GetProperty(name);
        IFilterItem filter = null == property ? null : property.GetValue(sFilter) as IFilterItem;
        if (null == filter)
            throw new ArgumentException("unknown filter " + name);
        return filter;
    }

    private static void Show()
    {
        sExplorer.DataFacade.Refresh();
        // Filter marks are printed only while at least one filter in FilterList is enabled.
        bool filtering = sFilter.FilterList.Any(f => f.Enabled);
        Print(sExplorer.DataFacade.RootNode, 1, filtering);
    }

    private static unsafe void Print(TraversalNode node, int depth, bool filtering)
    {
        // Shows every registry property except Name, skipping null, false and empty-string values;
        // zero is still shown, e.g. "faces=0".
        IEnumerable<string> columns = sRegistry.Properties.Where(p => "Name" != p.Name)
            .Select(p => new { p.Name, Value = p.GetValue(node) })
            .Where(c => null != c.Value && !false.Equals(c.Value) && !(c.Value is string && "" == (string)c.Value))
            .Select(c => c.Name + "=" + Format(c.Value));
        ITraversalILayer layer = node as ITraversalILayer;
        string label = null == layer ? NameOf(node) : "layer " + NameOf(node) + (layer.IsActive() ? " (active)" : "") + (layer.GetILayer()->Record.Frozen ? " (frozen)" : "") + (layer.HasSceneXRefNodesInHierarchy() ? " (xrefs)" : "");
        // Indents two spaces per level; Show starts at depth 1, so the root is indented two
        // spaces.
        Console.WriteLine("{0}{1}  {2}{3}", new string(' ', 2 * depth), label, string.Join(" ", columns),
            filtering ? (sFilter.IsMatch(node) ? "  [filter: match]" : "  [filter: no]") : "");
        // Depth-first, children in the order Children yields them.
        foreach (TraversalNode child in node.Children)
            Print(child, depth + 1, filtering);
    }

    private static string Format(object value)
    {
        // Colors print by Color.Name, e.g. "Red"; other values go through Convert.ToString.
        return value is System.Drawing.Color ? ((System.Drawing.Color)value).Name : Convert.ToString(value);
    }

    private static unsafe string NameOf(TraversalNode node)
    {
        ITraversalILayer layer = node as ITraversalILayer;
        if (null != layer)
            return layer.GetILayer()->Record.Name;
        INodeTraversalNode sceneNode = node as INodeTraversalNode;
        INode* dataNode = null == sceneNode ? null : sceneNode.GetDataNode();
        // A node with neither a layer nor a scene node, such as the layer tree's root, is named
        // "[layers]".
        return null == dataNode ? "[layers]" : dataNode->Record.Name;
    }

    private static TraversalNode FindTreeNode(string name)
    {
        // Names compare through NameOf, so the first match wins when a layer and a node share a
        // name; only the current explorer's tree is searched.
        TraversalNode found = sExplorer.DataFacade.FindAll(n => NameOf(n) == name).FirstOrDefault();
        if (null == found)
            throw new ArgumentException("no node " + name + " in the explorer");
        return found;
    }

    private static SceneNode FindNode(string name)
    {
        // Searches the scene's own node list rather than the explorer tree, so it does not depend
        // on a refresh; the first match wins when names repeat.
        SceneNode node = Scene.Current.AllNodes.FirstOrDefault(n => n.Name == name);
        if (null == node)
            throw new ArgumentException("no node " + name);
        return node;
    }

    private static SceneLayer FindLayer(string name)
    {
        // The first layer with the name wins; a missing layer throws.
        SceneLayer layer = Scene.Current.Layers.FirstOrDefault(l => l.Name == name);
        if (null == layer)
            throw new ArgumentException("no layer " + name);
        return layer;
    }
}
