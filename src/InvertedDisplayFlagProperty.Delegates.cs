using System;
using System.ComponentModel;

namespace SceneExplorer
{
    /// <summary>
    /// Boolean property over a node display flag, read and written through
    /// a getter and a setter.
    /// </summary>
    public partial class InvertedDisplayFlagProperty : INodePropertyDescriptor<bool>
    {
        #region Delegates
        /// <summary>
        /// Getter and setter are supplied per flag, so one class serves every display flag.
        /// </summary>
        public unsafe delegate bool getDisplayFlag(INode* node);
        public unsafe delegate void setDisplayFlag(INode* node, bool value);
        #endregion

        #region Data
        private getDisplayFlag mGetter;
        private setDisplayFlag mSetter;
        #endregion
    }
}
