using System;
using System.ComponentModel;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that 
    /// corresponds with the multiplier (intensity) for a light.
    /// </summary>
    public class LightMultiplierProperty : INodePropertyDescriptor<Single>, IBounded
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="LightMultiplierProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="LightMultiplierProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // Unlike the map bias and map size, the intensity uses redraw over undo, so each
            // change refreshes the viewports.
            return new RedrawPropertyDecorator(
                UndoablePropertyDecorator.Create(
                    new LightMultiplierProperty()));
        }
        /// <summary>
        /// Gets the name to use for the property when 
        /// displayed by the property grid.
        /// </summary>
        /// <returns>The name to use for the property when 
        /// displayed by the property grid.</returns>
        static public string GetName()
        {
            // The key says "Intensity" while the resource is "LightMultiplierProperty"; both refer
            // to the same value.
            return "Light Intensity";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LightMultiplierProperty"/> class.
        /// </summary>
        protected LightMultiplierProperty()
            : base(LightMultiplierProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("LightMultiplierProperty"))
        {
        }

        /// <summary>
        /// Reads the multiplier of the node's light; null when the node is no light.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadLight(light => light.Multiplier);
        }

        /// <summary>
        /// Sets the multiplier of the node's light; a node that is no light is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, float value)
        {
            node->Record.ChangeLight(light => light.Multiplier = value);
        }
    }
}
