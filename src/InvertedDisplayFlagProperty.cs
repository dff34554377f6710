using System;
using System.ComponentModel;

using MaxExplorerBindings;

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
            string displayNameResourceKey, DisplayFlagGetter getter, DisplayFlagSetter setter)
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
    }
}
