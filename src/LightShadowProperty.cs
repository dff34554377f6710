using System;
using System.ComponentModel;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that corresponds 
    /// with the shadow being on for a light.
    /// </summary>
    public class LightShadowProperty : INodePropertyDescriptor<Boolean>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="LightShadowProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="LightShadowProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // Redraw wraps undo, so toggling shadows records an undo step and then refreshes the
            // display.
            return 
                new RedrawPropertyDecorator(
                    UndoablePropertyDecorator.Create(
                        new LightShadowProperty()));
        }
        /// <summary>
        /// Gets the name to use for the property when 
        /// displayed by the property grid.
        /// </summary>
        /// <returns>The name to use for the property when 
        /// displayed by the property grid.</returns>
        static public string GetName()
        {
            // This is the lookup name; the visible label uses the "ShadowOnProperty" resource key.
            return "Shadow On";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LightShadowProperty"/> class.
        /// </summary>
        protected LightShadowProperty()
            : base(LightShadowProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("ShadowOnProperty"))
        {
        }

        /// <summary>
        /// Reads the shadow switch of the node's light; null when the node is no light.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadLight(light => light.ShadowOn);
        }

        /// <summary>
        /// Sets the shadow switch of the node's light; a node that is no light is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, bool value)
        {
            node->Record.ChangeLight(light => light.ShadowOn = value);
        }
    }
}
