using System;
using System.ComponentModel;

using MaxExplorerBindings;

using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that corresponds with whether the specified 
    /// display flag is on for an <see cref="INode"/> object.
    /// </summary>
    public partial class DisplayFlagProperty : INodePropertyDescriptor<Boolean>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="DisplayFlagProperty"/>.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="displayNameResourceKey">The key in the string table which contains 
        /// display name for resource.</param>
        /// <param name="getter">Delegate used to get the value of the property.</param>
        /// <param name="setter">Delegate used to set the value of the property.</param>
        /// <returns>An instance of <see cref="DisplayFlagProperty"/>.</returns>
        static protected PropertyDescriptor Create(string propertyName,
            string displayNameResourceKey, InvertedDisplayFlagProperty.getDisplayFlag getter, InvertedDisplayFlagProperty.setDisplayFlag setter)
        {
            // Undo wraps the property and redraw wraps undo, so toggling a flag records an undo
            // step and then refreshes the viewports. Every display flag built through this factory
            // shares that layering.
            PropertyDescriptor descriptor = new RedrawPropertyDecorator(
                UndoablePropertyDecorator.Create(
                    new DisplayFlagProperty(propertyName, displayNameResourceKey, getter, setter)));

            // Subclasses pass their own getter and setter delegates; this method is the single
            // place where the decoration is applied.
            return descriptor;
        }
        #endregion

        #region Factories
        /// <summary>
        /// Creates the Hidden column.
        /// </summary>
        static public PropertyDescriptor CreateHiddenProperty() { return CreateFlagProperty("Hidden", DisplayFlags.Hidden); }
        /// <summary>
        /// Creates the Frozen column.
        /// </summary>
        static public PropertyDescriptor CreateFrozenProperty() { return CreateFlagProperty("Frozen", DisplayFlags.Frozen); }
        /// <summary>
        /// Creates the See Through column.
        /// </summary>
        static public PropertyDescriptor CreateSeeThroughProperty() { return CreateFlagProperty("See Through", DisplayFlags.SeeThrough); }
        /// <summary>
        /// Creates the Box Mode column.
        /// </summary>
        static public PropertyDescriptor CreateBoxModeProperty() { return CreateFlagProperty("Box Mode", DisplayFlags.BoxMode); }
        /// <summary>
        /// Creates the Backface Cull column.
        /// </summary>
        static public PropertyDescriptor CreateBackFaceCullProperty() { return CreateFlagProperty("Backface Cull", DisplayFlags.BackfaceCull); }
        /// <summary>
        /// Creates the Vertex Ticks column.
        /// </summary>
        static public PropertyDescriptor CreateVertexTicksProperty() { return CreateFlagProperty("Vertex Ticks", DisplayFlags.VertexTicks); }
        /// <summary>
        /// Creates the Trajectory column.
        /// </summary>
        static public PropertyDescriptor CreateTrajectoryProperty() { return CreateFlagProperty("Trajectory", DisplayFlags.Trajectory); }
        /// <summary>
        /// Creates the Ignore Extents column.
        /// </summary>
        static public PropertyDescriptor CreateIgnoreExtentsProperty() { return CreateFlagProperty("Ignore Extents", DisplayFlags.IgnoreExtents); }
        /// <summary>
        /// Creates the Vertex Channel Display column.
        /// </summary>
        static public PropertyDescriptor CreateVertexChannelDisplayProperty() { return CreateFlagProperty("Vertex Channel Display", DisplayFlags.VertexColors); }

        /// <summary>
        /// A column over one display flag of the node; its resource key is the name without spaces
        /// followed by "Property".
        /// </summary>
        static private unsafe PropertyDescriptor CreateFlagProperty(string propertyName, DisplayFlags flag)
        {
            return Create(propertyName, propertyName.Replace(" ", "") + "Property",
                node => node->Record.GetFlag(flag), (node, value) => node->Record.SetFlag(flag, value));
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayFlagProperty"/> class.
        /// </summary>
        protected DisplayFlagProperty(string propertyName, string displayNameResourceKey,
            InvertedDisplayFlagProperty.getDisplayFlag getter, InvertedDisplayFlagProperty.setDisplayFlag setter)
            : base(propertyName, SceneExplorerResources.GetString(displayNameResourceKey))
        {
            mGetter = getter;
            mSetter = setter;
        }

        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return mGetter(node);
        }

        protected unsafe override void DoINodeSetValue(INode* node, Boolean value)
        {
            mSetter(node, value);
        }

        private readonly InvertedDisplayFlagProperty.getDisplayFlag mGetter;
        private readonly InvertedDisplayFlagProperty.setDisplayFlag mSetter;
    }
}
