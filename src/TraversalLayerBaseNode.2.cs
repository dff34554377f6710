using ExplorerFramework;
using MaxExplorerBindings;
using System;
using System.Collections.Generic;


namespace SceneExplorer
{
	public unsafe partial class TraversalLayerBaseNode : ReferenceTargetTraversalNode, ITraversalILayer
	{
		public override bool Equals(object other)
		{
			TraversalLayerBaseNode cother = other as TraversalLayerBaseNode;
			// Equal only when both wrap the same layer chain; any other type, or null, is unequal.
			if (null != cother)
				return CompareObject.Equals(cother.CompareObject);

			return false;
		}

		public override int GetHashCode()
		{
			return CompareObject.GetHashCode();
		}

		public virtual TraversalLayerBaseNode Clone()
		{
			return new TraversalLayerBaseNode((ReferenceTarget*)GetTarget());
		}

		public List<ExplorerFramework.TraversalNode> CustomizedChildren
		{
			get { return mCustomizedChildren; }
		}

		public override void DropReferences()
		{
			// Empties the cached child list before releasing it.
			if (null != mCustomizedChildren)
				(CustomizedChildren as List<ExplorerFramework.TraversalNode>).Clear();
			mCustomizedChildren = null;

			base.DropReferences();
		}

		public virtual bool IsNameReadonly()
		{
			return false;
		}

		public virtual ILayerEx* GetILayer()
		{
			return (ILayerEx*)GetTarget();
		}

		internal LayerNodeComparer CompareObject
		{
			get
			{
				// Built once and cached; the chain is not rebuilt if the node is later reparented.
				if (null == mComparer)
				{
					mComparer = new LayerNodeComparer();
					TraversalLayerBaseNode nd = this;
					// Collects this node's layer, then each ancestor's, stopping at the first
					// parent that is not a layer node, so the chain runs leaf to root.
					do
					{
						mComparer.Push((ILayer*)nd.GetILayer());
						nd = nd.ParentNode as TraversalLayerBaseNode;
					}
					while (null != nd);
				}
				return mComparer;
			}
		}
	}
}
