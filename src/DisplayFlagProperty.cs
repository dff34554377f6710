using System;
using System.ComponentModel;

using MaxExplorerBindings;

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
            string displayNameResourceKey, DisplayFlagGetter getter, DisplayFlagSetter setter)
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
    }
}
