using System.ComponentModel;
using System.Linq;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that 
    /// corresponds with the light bias for a light map.
    /// </summary>
    /// <remarks>
    /// This bias refers to how much to offset the light shadow map from an object.
    /// </remarks>
    public class LightMapBiasProperty : INodePropertyDescriptor<float>, IBounded
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="LightMapBiasProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="LightMapBiasProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // The hold/accept decorator replaces the redraw and undo layers used by the other
            // light properties, so the bias is committed through a hold/accept cycle.
            return new HoldAcceptPropertyDecorator(new LightMapBiasProperty());
        }

        /// <summary>
        /// Gets the name to use for the property when 
        /// displayed by the property grid.
        /// </summary>
        /// <returns>The name to use for the property when 
        /// displayed by the property grid.</returns>
        static public string GetName()
        {
            // This is the lookup name; the label comes from the "LightMapBiasProperty" resource.
            return "Light Map Bias";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LightMapBiasProperty"/> class.
        /// </summary>
        protected LightMapBiasProperty()
            : base(LightMapBiasProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("LightMapBiasProperty"))
        {
        }

        /// <summary>
        /// Reads the shadow map bias of the node's light; null when the node is no light.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadLight(light => light.MapBias);
        }

        /// <summary>
        /// Sets the shadow map bias of the node's light; a node that is no light is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, float value)
        {
            node->Record.ChangeLight(light => light.MapBias = value);
        }
    }
}
