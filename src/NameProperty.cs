using System.ComponentModel;
using System.Text;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Provides a <see cref="PropertyDescriptor"/> that corresponds with the name of 
    /// the target <see cref="INode"/>
    /// </summary>
    public class NameProperty : INodePropertyDescriptor<object>
    {
        #region Static interface
        /// <summary>
        /// Creates an instance of <see cref="NameProperty"/>.
        /// </summary>
        /// <returns>An instance of <see cref="NameProperty"/>.</returns>
        static public PropertyDescriptor Create()
        {
            // Renames are committed through the hold/accept decorator, with no redraw or undo
            // wrapper.
            PropertyDescriptor descriptor = 
                new HoldAcceptPropertyDecorator(new NameProperty());
            return descriptor;
        }

        /// <summary>
        /// Gets the name to use for the property when 
        /// displayed by the property grid.
        /// </summary>
        /// <returns>The name to use for the property when 
        /// displayed by the property grid.</returns>
        static public string GetName()
        {
            // The value type is object rather than string; this key is separate from the
            // "NameProperty" resource label.
            return "Name";
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NameProperty"/> class.
        /// </summary>
        protected NameProperty()
            : base(NameProperty.GetName(), 
            SceneExplorerResources.GetResourceManager().GetString("NameProperty"))
        {
        }

        /// <summary>
        /// Reads the name of the node.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            return node->Record.Name;
        }

        /// <summary>
        /// Renames the node.
        /// </summary>
        protected unsafe override void DoINodeSetValue(INode* node, object value)
        {
            string name = value as string;

            // An empty name is refused and the node keeps its name.
            if (!string.IsNullOrEmpty(name))
                node->Record.Name = name;
        }
    }
}
