// Part of the stand-in for the host application that loads this plug-in: the host's explorer
// framework (commands, tree traversal, data facade, property registry and descriptors,
// filters and comparisons, the explorer itself).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using CSharpUtilities;

namespace ExplorerFramework
{
    #region Commands

    public abstract class Command
    {
        private Explorer mExplorer;

        public abstract string Name { get; }
        public abstract bool Cancelable { get; }
        public abstract void Cancel();

        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>Does the command's work; a command without work does nothing.</summary>
        public virtual void Execute()
        {
        }

        public virtual Explorer Explorer
        {
            get { return mExplorer; }
            set { mExplorer = value; }
        }
    }

    /// <summary>Forwards every member to the command it wraps.</summary>
    public class CommandDecoratorAdapter : Command
    {
        public CommandDecoratorAdapter(Command decorated)
        {
            Decorated = decorated;
        }

        public Command Decorated { get; private set; }

        public override string Name { get { return Decorated.Name; } }
        public override bool Cancelable { get { return Decorated.Cancelable; } }
        public override void Cancel() { Decorated.Cancel(); }
        public override bool IsValid() { return Decorated.IsValid(); }
        public override void Execute() { Decorated.Execute(); }

        public override Explorer Explorer
        {
            get { return Decorated.Explorer; }
            set { Decorated.Explorer = value; }
        }
    }

    /// <summary>A command acting on one node.</summary>
    public abstract class NodeCommand : Command
    {
        public abstract TraversalNode Node { get; set; }
    }

    /// <summary>A command acting on a collection of nodes, with a target node.</summary>
    public abstract class NodeCollectionCommand : NodeCommand
    {
        public abstract ICollection<TraversalNode> NodeCollection { get; set; }
    }

    /// <summary>Runs a decorated command; Node and NodeCollection reach the node-collection command inside.</summary>
    public class NodeCollectionCommandAdapter : NodeCollectionCommand
    {
        private readonly Command mDecorated;
        private readonly NodeCollectionCommand mInner;

        public NodeCollectionCommandAdapter(Command decorated)
        {
            mDecorated = decorated;
            Command inner = decorated;
            while (inner is CommandDecoratorAdapter)
                inner = ((CommandDecoratorAdapter)inner).Decorated;
            mInner = (NodeCollectionCommand)inner;
        }

        public override string Name { get { return mDecorated.Name; } }
        public override bool Cancelable { get { return mDecorated.Cancelable; } }
        public override void Cancel() { mDecorated.Cancel(); }
        public override bool IsValid() { return mDecorated.IsValid(); }
        public override void Execute() { mDecorated.Execute(); }
        public override Explorer Explorer { get { return mDecorated.Explorer; } set { mDecorated.Explorer = value; } }
        public override TraversalNode Node { get { return mInner.Node; } set { mInner.Node = value; } }
        public override ICollection<TraversalNode> NodeCollection { get { return mInner.NodeCollection; } set { mInner.NodeCollection = value; } }
    }

    /// <summary>Runs its node command once for each selected node.</summary>
    public class IterativeCommand : Command
    {
        private readonly NodeCommand mNodeCommand;

        public IterativeCommand(NodeCommand nodeCommand)
        {
            mNodeCommand = nodeCommand;
        }

        public override string Name { get { return mNodeCommand.Name; } }
        public override bool Cancelable { get { return mNodeCommand.Cancelable; } }
        public override void Cancel() { mNodeCommand.Cancel(); }
        public override Explorer Explorer { get { return mNodeCommand.Explorer; } set { mNodeCommand.Explorer = value; } }

        public override bool IsValid()
        {
            return null != Explorer && 0 < Explorer.GetSelectedNodeCount();
        }

        public override void Execute()
        {
            foreach (TraversalNode node in Explorer.GetSelectedNodes())
            {
                mNodeCommand.Node = node;
                if (mNodeCommand.IsValid())
                    mNodeCommand.Execute();
            }
        }
    }

    public interface ICheckable
    {
        bool Checked { get; }
    }

    /// <summary>A toggle command; not cancelable.</summary>
    public abstract class CheckableCommand : Command, ICheckable
    {
        public bool Checked { get; private set; }
        public override bool Cancelable { get { return false; } }
        public override void Cancel() { }

        protected abstract bool IsChecked();

        public void UpdateCheckedState()
        {
            Checked = IsChecked();
        }
    }

    /// <summary>Pastes the clipboard's nodes under its target node.</summary>
    public abstract class BasePasteNodesCommand : NodeCommand, IDisposable
    {
        private TraversalNode mNode;

        public override TraversalNode Node { get { return mNode; } set { mNode = value; } }

        public virtual void Dispose()
        {
        }
    }

    #endregion

    #region Tree

    public class TraversalNodeItemChangedEventArgs : EventArgs
    {
        public TraversalNodeItemChangedEventArgs(TraversalNode item)
        {
            Item = item;
        }

        public TraversalNode Item { get; private set; }
    }

    /// <summary>A node of the explorer tree.</summary>
    public abstract class TraversalNode : IDisposable
    {
        private class ChildList : Collection<TraversalNode>
        {
            private readonly TraversalNode mOwner;

            public ChildList(TraversalNode owner) { mOwner = owner; }

            protected override void InsertItem(int index, TraversalNode item)
            {
                item.ParentNode = mOwner;
                base.InsertItem(index, item);
            }
        }

        protected TraversalNode()
        {
            Children = new ChildList(this);
        }

        public IList<TraversalNode> Children { get; private set; }
        public TraversalNode ParentNode { get; private set; }

        public event EventHandler NodePropertyChanged;
        public event EventHandler ChildListChanged;

        public void RaiseNodePropertyChanged()
        {
            DelegateCaller.Call(NodePropertyChanged, this, EventArgs.Empty);
        }

        public void RaiseChildListChanged()
        {
            DelegateCaller.Call(ChildListChanged, this, EventArgs.Empty);
        }

        public virtual void DropReferences()
        {
            Children.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                DropReferences();
        }
    }

    /// <summary>Marks a node that hands out a data node of the host.</summary>
    public interface IDataNodeProvider
    {
    }

    /// <summary>Builds the tree from the root node and each parent's child list.</summary>
    public abstract class Traversal
    {
        protected abstract TraversalNode GetRootNode();

        public virtual void UpdateChildList(TraversalNode parent)
        {
        }

        public TraversalNode Build()
        {
            TraversalNode root = GetRootNode();
            Expand(root);
            return root;
        }

        public void Expand(TraversalNode node)
        {
            UpdateChildList(node);
            foreach (TraversalNode child in node.Children.ToArray())
                Expand(child);
        }
    }

    /// <summary>Holds the built tree, binds its nodes, answers queries on them.</summary>
    public class DataFacade : IDisposable
    {
        private readonly List<TraversalNode> mBound = new List<TraversalNode>();

        public DataFacade(string name, Traversal traversal, PropertyRegistry properties)
        {
            Name = name;
            Traversal = traversal;
            Properties = properties;
            Refresh();
        }

        public string Name { get; private set; }
        public Traversal Traversal { get; private set; }
        public PropertyRegistry Properties { get; private set; }
        public TraversalNode RootNode { get; private set; }
        public bool IsDisposed { get; private set; }

        /// <summary>Rebuilds the tree from the scene.</summary>
        public void Refresh()
        {
            if (null != RootNode)
                Unbind(RootNode);
            RootNode = Traversal.Build();
            BindTree(RootNode);
        }

        private void BindTree(TraversalNode node)
        {
            BindNode(node);
            foreach (TraversalNode child in node.Children)
                BindTree(child);
        }

        private void Unbind(TraversalNode node)
        {
            mBound.RemoveAll(n => ReferenceEquals(n, node));
            node.ChildListChanged -= HandleChildListChanged;
            foreach (TraversalNode child in node.Children)
                Unbind(child);
        }

        protected virtual void BindNode(TraversalNode node)
        {
            mBound.Add(node);
            node.ChildListChanged += HandleChildListChanged;
        }

        /// <summary>Rebuilds the children of a node whose child list changed.</summary>
        private void HandleChildListChanged(object sender, EventArgs e)
        {
            TraversalNode node = (TraversalNode)sender;
            foreach (TraversalNode child in node.Children)
                Unbind(child);
            Traversal.Expand(node);
            foreach (TraversalNode child in node.Children)
                BindTree(child);
        }

        public List<TraversalNode> FindAll(Predicate<TraversalNode> match)
        {
            return mBound.FindAll(match);
        }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }

    /// <summary>The host's notification listener object.</summary>
    public class NotificationListener
    {
    }

    /// <summary>The explorer window: a data facade and a selection of its nodes.</summary>
    public class Explorer
    {
        private readonly List<TraversalNode> mSelection = new List<TraversalNode>();

        public Explorer(DataFacade dataFacade)
        {
            DataFacade = dataFacade;
            GlobalSelection = true;
        }

        public DataFacade DataFacade { get; private set; }

        /// <summary>A global explorer keeps its selection in step with the scene's.</summary>
        public bool GlobalSelection { get; set; }

        public int UpdatesSuspended { get; private set; }

        public void SuspendUpdates() { ++UpdatesSuspended; }
        public void ResumeUpdates() { --UpdatesSuspended; }

        public void SelectNodes(IEnumerable<TraversalNode> nodes)
        {
            mSelection.Clear();
            mSelection.AddRange(nodes);
            if (GlobalSelection)
                INodeUtilities.SelectInScene(mSelection);
        }

        public int GetSelectedNodeCount()
        {
            return mSelection.Count;
        }

        public TraversalNode[] GetSelectedNodes()
        {
            return mSelection.ToArray();
        }

        /// <summary>The selected nodes: scene nodes, layer nodes or both, with their descendants when asked.</summary>
        public TraversalNode[] GetSelectedNodes(bool descendants, bool sceneNodes, bool layerNodes)
        {
            List<TraversalNode> result = new List<TraversalNode>();
            foreach (TraversalNode node in mSelection)
                Collect(node, descendants, sceneNodes, layerNodes, result);
            return result.ToArray();
        }

        public bool HasSelectedNodes(bool descendants, bool sceneNodes, bool layerNodes)
        {
            return 0 < GetSelectedNodes(descendants, sceneNodes, layerNodes).Length;
        }

        private static void Collect(TraversalNode node, bool descendants, bool sceneNodes, bool layerNodes, List<TraversalNode> result)
        {
            bool isLayer = INodeUtilities.IsLayerNode(node);
            if ((isLayer ? layerNodes : sceneNodes) && !result.Contains(node))
                result.Add(node);
            if (descendants)
                foreach (TraversalNode child in node.Children)
                    Collect(child, true, sceneNodes, layerNodes, result);
        }
    }

    #endregion

    #region Properties

    /// <summary>A list of property descriptors, found by name.</summary>
    public class PropertyRegistry
    {
        private readonly List<PropertyDescriptor> mProperties = new List<PropertyDescriptor>();

        public IList<PropertyDescriptor> Properties { get { return mProperties; } }

        public void AddProperty(PropertyDescriptor property)
        {
            mProperties.Add(property);
        }

        public PropertyDescriptor GetProperty(string name)
        {
            return mProperties.FirstOrDefault(p => p.Name == name);
        }
    }

    /// <summary>A property of components of type TNode; other components read null.</summary>
    public abstract class GenericPropertyDescriptor<TNode, TValue> : PropertyDescriptor where TNode : class
    {
        private readonly string mDisplayName;

        protected GenericPropertyDescriptor(string name) : this(name, name)
        {
        }

        protected GenericPropertyDescriptor(string name, string displayName) : base(name, null)
        {
            mDisplayName = displayName;
        }

        public override string DisplayName { get { return mDisplayName ?? Name; } }
        public override Type ComponentType { get { return typeof(TNode); } }
        public override Type PropertyType { get { return typeof(TValue); } }
        public override bool IsReadOnly { get { return false; } }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }

        public override object GetValue(object component)
        {
            TNode node = component as TNode;
            return null == node ? null : DoGetValue(node);
        }

        /// <summary>Sets the value; a read-only property refuses.</summary>
        public override void SetValue(object component, object value)
        {
            TNode node = component as TNode;
            if (null != node && !IsReadOnly)
                DoSetValue(node, (TValue)value);
        }

        protected abstract object DoGetValue(TNode component);
        protected abstract void DoSetValue(TNode component, TValue value);
    }

    /// <summary>Forwards every member to the descriptor it wraps.</summary>
    public class PropertyDescriptorDecoratorAdapter : PropertyDescriptor
    {
        public PropertyDescriptorDecoratorAdapter(PropertyDescriptor decorated) : base(decorated.Name, null)
        {
            Decorated = decorated;
        }

        public PropertyDescriptor Decorated { get; private set; }

        public override string DisplayName { get { return Decorated.DisplayName; } }
        public override Type ComponentType { get { return Decorated.ComponentType; } }
        public override Type PropertyType { get { return Decorated.PropertyType; } }
        public override bool IsReadOnly { get { return Decorated.IsReadOnly; } }
        public override bool CanResetValue(object component) { return Decorated.CanResetValue(component); }
        public override void ResetValue(object component) { Decorated.ResetValue(component); }
        public override bool ShouldSerializeValue(object component) { return Decorated.ShouldSerializeValue(component); }
        public override object GetValue(object component) { return Decorated.GetValue(component); }
        public override void SetValue(object component, object value) { Decorated.SetValue(component, value); }
    }

    /// <summary>Marks a numeric property whose editor keeps the value in bounds.</summary>
    public interface IBounded
    {
    }

    /// <summary>A property that gives an icon for a node.</summary>
    public interface IconPropertyReader
    {
        MultiIcon GetIcon(TraversalNode node);
    }

    #endregion

    #region Filters

    public enum FilterMode
    {
        And,
        Or
    }

    public interface IFilterItem
    {
        bool Enabled { get; set; }
        bool IsMatch(TraversalNode node);
    }

    /// <summary>A filter, disabled until enabled.</summary>
    public abstract class FilterItem : IFilterItem, INotifyPropertyChanged
    {
        private bool mEnabled;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; OnPropertyChanged("Enabled"); }
        }

        public abstract bool IsMatch(TraversalNode node);

        protected void OnPropertyChanged(string name)
        {
            DelegateCaller.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        /// <summary>Equality of a value with a reference; an extended enum compares by its underlying value.</summary>
        public static bool AreEqual(object value, object reference)
        {
            IExtendedEnum extended = reference as IExtendedEnum;
            return Equals(value, null != extended ? extended.UnderlyingObject : reference);
        }
    }

    public class PropertyEqualsFilterItem : FilterItem
    {
        public PropertyEqualsFilterItem(PropertyDescriptor property, object reference)
        {
            Property = property;
            Reference = reference;
        }

        public PropertyDescriptor Property { get; private set; }
        public object Reference { get; private set; }

        public override bool IsMatch(TraversalNode node)
        {
            return AreEqual(Property.GetValue(node), Reference);
        }
    }

    public class PropertyAnyFilterItem : FilterItem
    {
        private readonly object[] mReferences;

        public PropertyAnyFilterItem(PropertyDescriptor property, object[] references)
        {
            Property = property;
            mReferences = references;
        }

        public PropertyDescriptor Property { get; private set; }

        public override bool IsMatch(TraversalNode node)
        {
            object value = Property.GetValue(node);
            return mReferences.Any(r => AreEqual(value, r));
        }
    }

    /// <summary>Compares a property's value with a reference value.</summary>
    public class ConditionFilterItem : FilterItem
    {
        public PropertyDescriptor Property { get; set; }
        public IComparisonPredicate Comparison { get; set; }
        public object ReferenceValue { get; set; }

        public override bool IsMatch(TraversalNode node)
        {
            return Comparison.Compare(Property.GetValue(node), ReferenceValue);
        }
    }

    /// <summary>Combines its enabled filters: any of them (Or) or all of them (And).</summary>
    public class FilterModel : FilterItem
    {
        private readonly List<IFilterItem> mFilterList = new List<IFilterItem>();

        public FilterModel()
        {
            FilterMode = FilterMode.Or;
        }

        public IList<IFilterItem> FilterList { get { return mFilterList; } }
        public FilterMode FilterMode { get; set; }

        public void AddFilter(IFilterItem filter)
        {
            mFilterList.Add(filter);
        }

        public void RemoveFilter(IFilterItem filter)
        {
            mFilterList.Remove(filter);
        }

        public override bool IsMatch(TraversalNode node)
        {
            IEnumerable<IFilterItem> enabled = mFilterList.Where(f => f.Enabled);
            return FilterMode.Or == FilterMode ? enabled.Any(f => f.IsMatch(node)) : enabled.All(f => f.IsMatch(node));
        }
    }

    #endregion

    #region Comparisons

    public interface IComparisonPredicate
    {
        string Name { get; }
        bool Compare(object value, object reference);
    }

    public class EqualityComparison : IComparisonPredicate
    {
        public string Name { get { return "="; } }
        public bool Compare(object value, object reference) { return FilterItem.AreEqual(value, reference); }
    }

    public class NotEqualsComparison : IComparisonPredicate
    {
        public string Name { get { return "!="; } }
        public bool Compare(object value, object reference) { return !FilterItem.AreEqual(value, reference); }
    }

    public class LessThanComparison : IComparisonPredicate
    {
        public string Name { get { return "<"; } }
        public bool Compare(object value, object reference) { return value is IComparable && 0 > ((IComparable)value).CompareTo(reference); }
    }

    public class GreaterThanComparison : IComparisonPredicate
    {
        public string Name { get { return ">"; } }
        public bool Compare(object value, object reference) { return value is IComparable && 0 < ((IComparable)value).CompareTo(reference); }
    }

    /// <summary>The comparisons offered for each value type.</summary>
    public class ComparisonRegistry
    {
        private readonly Dictionary<Type, IComparisonPredicate[]> mComparisons = new Dictionary<Type, IComparisonPredicate[]>();
        private IComparisonPredicate[] mDefaults = new IComparisonPredicate[0];

        protected void RegisterDefaultComparisons()
        {
            mDefaults = new IComparisonPredicate[] { new EqualityComparison(), new NotEqualsComparison(), new LessThanComparison(), new GreaterThanComparison() };
        }

        public void Register(Type type, IComparisonPredicate[] comparisons)
        {
            mComparisons[type] = comparisons;
        }

        public IComparisonPredicate[] GetComparisons(Type type)
        {
            IComparisonPredicate[] comparisons;
            return mComparisons.TryGetValue(type, out comparisons) ? comparisons : mDefaults;
        }
    }

    #endregion
}
