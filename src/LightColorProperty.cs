using System;
using System.ComponentModel;
using System.Drawing;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that corresponds with the color value 
    /// specified for a light in 3ds Max.
    /// </summary>
    public partial class LightColorProperty : INodePropertyDescriptor<Color>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="LightColorProperty"/>.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="displayNameResourceKey">The key in the string table 
        /// for a display name of the property.</param>
        /// <param name="getter">Delegate used to get the property's value.</param>
        /// <param name="setter">Delegate used to set the property's value.</param>
        /// <returns>An instance of <see cref="LightColorProperty"/>.</returns>
        static protected PropertyDescriptor Create(string propertyName, string displayNameResourceKey, 
            LightColorGetter getter, LightColorSetter setter)
        {
            // Redraw wraps undo, so a colour change is recorded for undo before the viewports
            // refresh.
            return 
                new RedrawPropertyDecorator(
                    UndoablePropertyDecorator.Create(
                        new LightColorProperty(propertyName, displayNameResourceKey, getter, setter)));
        }
        #endregion
    }
}
