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

        #region Delegates
        /// <summary>
        /// Reads a light's colour.
        /// </summary>
        public unsafe delegate Color LightColorGetter(INode* node);
        /// <summary>
        /// Sets a light's colour.
        /// </summary>
        public unsafe delegate void LightColorSetter(INode* node, Color value);
        #endregion

        /// <summary>
        /// Creates the Light Color column.
        /// </summary>
        static public unsafe PropertyDescriptor CreateLightColorProperty()
        {
            return Create("Light Color", "LightColorProperty",
                node => node->Record.Light.Color, (node, value) => node->Record.ChangeLight(light => light.Color = value));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LightColorProperty"/> class.
        /// </summary>
        protected LightColorProperty(string propertyName, string displayNameResourceKey, LightColorGetter getter, LightColorSetter setter)
            : base(propertyName, SceneExplorerResources.GetString(displayNameResourceKey))
        {
            mGetter = getter;
            mSetter = setter;
        }

        /// <summary>
        /// Reads the colour of the node's light; null when the node is no light.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return null == node->Record.Light ? null : (object)mGetter(node);
        }

        protected unsafe override void DoINodeSetValue(INode* node, Color value)
        {
            mSetter(node, value);
        }

        private readonly LightColorGetter mGetter;
        private readonly LightColorSetter mSetter;
    }
}
