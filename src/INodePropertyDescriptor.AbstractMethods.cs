using System;

namespace SceneExplorer
{
    /// <summary>
    /// Generalized property for any property that is INode based.
    /// Subclasses define under what context the property becomes readonly.
    /// </summary>
    /// <typeparam name="PropertyType_"></typeparam>
    public abstract partial class INodePropertyDescriptor<PropertyType_> : ExplorerFramework.GenericPropertyDescriptor<INodeTraversalNode, PropertyType_>
    {
        #region Abstract Methods
        /// <summary>
        /// Node gets guaranteed not to be nullptr.
        /// </summary>
        /// <param name="node"></param>
        /// <returns>The property value of the node.</returns>
        protected abstract unsafe System.Object DoINodeGetValue(INode* node);
        /// <summary>
        /// Only called with a non-null node; DoSetValue drops the write when the node is gone.
        /// </summary>
        protected abstract unsafe void DoINodeSetValue(INode* node, PropertyType_ value);
        #endregion
    }
}
