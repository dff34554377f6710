using System;
using System.ComponentModel;

using ClrExplorerFramework = ExplorerFramework;
using ClrClient3ds = Client3ds;
using ClrGeneralFramework = ManagedServices;
using ClrScene3dsMax = INode;

namespace SceneExplorer
{
    /// <summary>
    /// Boolean property over a node display flag, read and written through
    /// a getter and a setter.
    /// </summary>
    public class InvertedDisplayFlagProperty : INodePropertyDescriptor<bool>
    {
        #region Delegates
        /// <summary>
        /// Getter and setter are supplied per flag, so one class serves every display flag.
        /// </summary>
        public unsafe delegate bool getDisplayFlag(ClrScene3dsMax * node);
        public unsafe delegate void setDisplayFlag(ClrScene3dsMax * node, bool value);
        #endregion

        #region Static Factory
        /// <summary>
        /// Creates the property wrapped for undo and viewport redraw.
        /// </summary>
        protected static PropertyDescriptor Create(string resourceKey, getDisplayFlag getter, setDisplayFlag setter)
        {
            // Protected, so each concrete flag property builds through this with its own resource
            // key and accessors, gaining undo and redraw.
            return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(new InvertedDisplayFlagProperty(resourceKey, getter, setter)));
        }
        #endregion
        #region Data
        private getDisplayFlag mGetter;
        private setDisplayFlag mSetter;
        #endregion
    }
}
