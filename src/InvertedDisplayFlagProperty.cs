using System;
using System.ComponentModel;

using MaxExplorerBindings;

using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that corresponds with 
    /// the inverted state of the specified 
    /// display flag is on for an <see cref="INode"/> object.
    /// </summary>
    public partial class InvertedDisplayFlagProperty : INodePropertyDescriptor<Boolean>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="InvertedDisplayFlagProperty"/>.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="displayNameResourceKey">The key in the string table 
        /// which contains 
        /// display name for resource.</param>
        /// <param name="getter">Delegate used to get the value of the property.</param>
        /// <param name="setter">Delegate used to set the value of the property.</param>
        /// <returns>An instance of <see cref="InvertedDisplayFlagProperty"/>.</returns>
        static protected PropertyDescriptor Create(string propertyName,
            string displayNameResourceKey, InvertedDisplayFlagProperty.getDisplayFlag getter, InvertedDisplayFlagProperty.setDisplayFlag setter)
        {
            // This uses the same redraw-over-undo layering as DisplayFlagProperty, so inverted
            // flags behave like the plain ones when edited.
            PropertyDescriptor descriptor = new RedrawPropertyDecorator(
                UndoablePropertyDecorator.Create(
                    new InvertedDisplayFlagProperty(propertyName, displayNameResourceKey, getter, setter)));

            // The getter and setter are the same delegate types as the non-inverted property, and
            // the inversion happens inside the class.
            return descriptor;
        }
        #endregion

        #region Factories
        /// <summary>
        /// Creates the Edges Only column: on when the node does not show all edges.
        /// </summary>
        static public PropertyDescriptor CreateEdgesOnlyProperty()
        {
            return CreateFlagProperty("Edges Only", DisplayFlags.AllEdges);
        }

        /// <summary>
        /// Creates the Show Frozen in Gray column: on when a frozen node does not keep its material.
        /// </summary>
        static public PropertyDescriptor CreateShowFrozenInGrayProperty()
        {
            return CreateFlagProperty("Show Frozen in Gray", DisplayFlags.FrozenWithMaterial);
        }

        static private unsafe PropertyDescriptor CreateFlagProperty(string propertyName, DisplayFlags flag)
        {
            return Create(propertyName, propertyName.Replace(" ", "") + "Property",
                node => node->Record.GetFlag(flag), (node, value) => node->Record.SetFlag(flag, value));
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="InvertedDisplayFlagProperty"/> class.
        /// </summary>
        protected InvertedDisplayFlagProperty(string propertyName, string displayNameResourceKey,
            getDisplayFlag getter, setDisplayFlag setter)
            : base(propertyName, SceneExplorerResources.GetString(displayNameResourceKey))
        {
            mGetter = getter;
            mSetter = setter;
        }

        /// <summary>
        /// Reads the opposite of the flag.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return !mGetter(node);
        }

        /// <summary>
        /// Sets the flag to the opposite of the value.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, Boolean value)
        {
            mSetter(node, !value);
        }
    }
}
