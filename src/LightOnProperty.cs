using System;
using System.ComponentModel;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that corresponds with the light being 
    /// turned on for a light.
    /// </summary>
    public class LightOnProperty : INodePropertyDescriptor<Boolean>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="LightOnProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="LightOnProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // Redraw wraps undo, so switching a light on or off is undoable and redraws the
            // viewports.
            return 
                new RedrawPropertyDecorator(
                    UndoablePropertyDecorator.Create(
                        new LightOnProperty()));
        }
        /// <summary>
        /// Gets the name to use for the property when 
        /// displayed by the property grid.
        /// </summary>
        /// <returns>The name to use for the property when 
        /// displayed by the property grid.</returns>
        static public string GetName()
        {
            // This key is separate from the displayed text, which comes from the "LightOnProperty"
            // resource.
            return "Light On";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LightOnProperty"/> class.
        /// </summary>
        protected LightOnProperty()
            : base(LightOnProperty.GetName(), SceneExplorerResources.GetResourceManager().GetString("LightOnProperty"))
        {
        }

        /// <summary>
        /// Reads the on state of the node's light; null when the node is no light.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.ReadLight(light => light.On);
        }

        /// <summary>
        /// Sets the on state of the node's light; a node that is no light is left as it is.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, bool value)
        {
            node->Record.ChangeLight(light => light.On = value);
        }
    }
}
