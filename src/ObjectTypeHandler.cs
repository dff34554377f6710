namespace SceneExplorer
{
    /// An abstract class to provide an interface for object type determination.
    /// @internalref SceneExplorer::ObjectTypeHandler
    public abstract class ObjectTypeHandler
    {
        /// Determine object's type from _pNode
        public abstract unsafe ObjectType DetermineObjectType(INode* _pNode);

        /// <summary>
        /// Next handler in the chain.
        /// </summary>
        private ObjectTypeHandler mSuccessor;

        public ObjectTypeHandler Successor
        {
            get
            {
                return mSuccessor;
            }
            set
            {
                mSuccessor = value;
            }
        }

        /// <summary>
        /// Handler equality is delegated to IsSameHandler.
        /// </summary>
        public override bool Equals(object other)
        {
            return IsSameHandler(other);
        }

        protected abstract bool IsSameHandler(object other);
    }
}
