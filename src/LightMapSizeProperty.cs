using System;
using System.ComponentModel;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that 
    /// corresponds with a the shadow map size for a light.
    /// </summary>
    public class LightMapSizeProperty : INodePropertyDescriptor<Int32>, IBounded
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="LightMapSizeProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="LightMapSizeProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // The map size is committed through a hold/accept cycle, with no separate redraw or
            // undo decorator.
            return new HoldAcceptPropertyDecorator(new LightMapSizeProperty());
        }
        /// <summary>
        /// Gets the name to use for the property when 
        /// displayed by the property grid.
        /// </summary>
        /// <returns>The name to use for the property when 
        /// displayed by the property grid.</returns>
        static public string GetName()
        {
            // The lookup name and the resource key ("ShadowMapSizeProperty") differ from the class
            // name, so rename them together.
            return "Shadow Map Size";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LightMapSizeProperty"/> class.
        /// </summary>
        protected LightMapSizeProperty()
            : base(LightMapSizeProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ShadowMapSizeProperty"))
        {
        }

        /// <summary>
        /// Reads the shadow map size of the node's light; null when the node is no light.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadLight(light => light.MapSize);
        }

        /// <summary>
        /// Sets the shadow map size of the node's light; a node that is no light is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, int value)
        {
            node->Record.ChangeLight(light => light.MapSize = value);
        }
    }
}
