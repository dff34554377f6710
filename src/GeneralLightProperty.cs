using System;
using System.ComponentModel;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// A class that provides a PropertyDescriptor that corresponds with a value on a Max INode.
    /// </summary>
    [Obsolete("Please use LightShadowProperty and LightOnProperty")]
    public partial class GeneralLightProperty : INodePropertyDescriptor<Boolean>
    {
        #region Static interface
        /// <summary>
        /// Creates a new instance of the LightOnProperty class.
        /// </summary>
        /// <returns>A PropertyDescriptor that provides an instance of the LightOnProperty class.
        /// </returns>
        [Obsolete("Please use LightOnProperty")]
        static public PropertyDescriptor CreateLightOnProperty()
        {
            // This only forwards to the newer factory, so both paths yield identically decorated
            // descriptors.
            return LightOnProperty.Create();
        }
        /// <summary>
        /// Creates a new instance of the ShadowOnProperty class.
        /// </summary>
        /// <returns>A PropertyDescriptor that provides an instance of 
        /// the ShadowOnProperty class.</returns>
        [Obsolete("Please use LightShadowProperty")]
        static public PropertyDescriptor CreateLightShadowOnProperty() 
        {
            // This forwards to LightShadowProperty.Create, so the old and new entry points behave
            // the same.
            return LightShadowProperty.Create();
        }
        /// <summary>
        /// Creates a new instance of the PropertyDescriptor base class.
        /// </summary>
        /// <param name="getter">The LightOnGetter delegate.</param>
        /// <param name="setter">The LightOnSetter delegate.</param>
        /// <returns>A PropertyDescriptor that provides an instance of the LightOnProperty class.
        /// </returns>
        static protected PropertyDescriptor Create(string propertyName, string displayNameResourceKey, 
            GeneralLightGetter getter, GeneralLightSetter setter)
        {
            // This uses the same redraw-over-undo layering as the dedicated light properties, so
            // edits made through the obsolete class are also undoable.
            return new RedrawPropertyDecorator(
                UndoablePropertyDecorator.Create(
                    new GeneralLightProperty(propertyName, displayNameResourceKey, getter, setter)));
        }
        #endregion
    }
}
