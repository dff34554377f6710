using System;
using System.ComponentModel;

namespace SceneExplorer
{
    /// <summary>
    /// Delegate to a subclass for the IUndoable interface.
    /// </summary>
    public class UndoablePropertyDecorator : ExplorerFramework.PropertyDescriptorDecoratorAdapter
    {
        #region Static Factory
        /// <summary>
        /// Order matters: the undo decorator sits inside and the hold/accept decorator outside,
        /// which carries the undo text.
        /// </summary>
        public static System.ComponentModel.PropertyDescriptor Create(PropertyDescriptor decorated)
        {
          return new HoldAcceptPropertyDecorator(new UndoablePropertyDecorator(decorated));
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Protected so callers go through Create and always get the hold/accept wrapper as well.
        /// </summary>
        protected UndoablePropertyDecorator(PropertyDescriptor decorated) : base(decorated)
        {
        }
        #endregion

        /// <summary>
        /// Sets the value and records the old one with the host's hold, so undo restores it.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            object oldValue = GetValue(component);
            base.SetValue(component, value);
            ManagedServices.Scene.Current.Put(() => base.SetValue(component, oldValue));
        }
    }
}
