using System.ComponentModel;

namespace SceneExplorer
{
    /// <summary>
    /// Marks any cell value changes as needing re-draw of the current 
    /// viewport.
    /// </summary>
    public class RedrawPropertyDecorator : ExplorerFramework.PropertyDescriptorDecoratorAdapter
    {
        /// <summary>
        /// Every editable light, colour and display-flag property is wrapped in this outermost,
        /// after the undo layers.
        /// </summary>
        public RedrawPropertyDecorator(System.ComponentModel.PropertyDescriptor decorated) : base(decorated)
        {
        }

        /// <summary>
        /// Sets the value, then redraws the viewports.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            base.SetValue(component, value);
            Client3ds.ClrViewport.RedrawViews();
        }
    }
}
