/*
 * Base class for explorer entries that stand for a scene node, holding that node through a tracker
 * rather than a raw pointer. GetDataNode reads through the tracker and returns null once no
 * tracker exists, for example after DropReferences. The name members default to a read-only
 * customized name. The static helpers sort reference messages into hierarchy changes and node
 * property changes for derived observers.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ExplorerFramework;
using ManagedServices;
using MaxExplorerBindings;

namespace SceneExplorer
{
	//! \brief Base class for SXS traversable entities
	//! \ingroup SceneExplorer
	public abstract class TraversalBaseNode : INodeTraversalNode, ReferenceMessageObserver
	{
		protected string mCustomizedName;
		protected List<TraversalNode> mCustomizedChildren;
		protected ReferenceTargetTracker mTracker;
		protected bool mNotifySuspended;
		protected bool mPropertyDirty;

		/// <summary>
		/// Tracks the scene node so the data node reads null once the node is deleted.
		/// </summary>
		protected unsafe TraversalBaseNode(INode* pNode)
			: base(pNode)
		{
			mTracker = null == pNode ? null : new ReferenceTargetTracker((ReferenceTarget*)pNode);
		}

		#region INodeTraversalBase overrides

		public unsafe override INode* GetDataNode()
		{
			return mTracker == null ? null : (INode*)mTracker.GetTarget();
		}

		/// <summary>
		/// Clears the customized children and calls the base before disposing the tracker. After
		/// this, GetDataNode returns null.
		/// </summary>
		public override void DropReferences()
		{
			if (mCustomizedChildren != null)
				mCustomizedChildren.Clear();
			mCustomizedChildren = null;
			base.DropReferences();
			if (mTracker != null)
				mTracker.Dispose();
			mTracker = null;
		}
		#endregion

		#region IBaseNode overrides
		internal virtual string GetName()
		{
			return mCustomizedName;
		}

		/// <summary>
		/// Ignores the name, in line with IsNameReadonly, which returns true here.
		/// </summary>
		internal virtual void SetName(string name)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal virtual bool IsNameReadonly()
		{
			return true;
		}
		#endregion

		#region Overrides

		internal List<TraversalNode> CustomizedChildren
		{
			get { return mCustomizedChildren; }
		}
		#endregion

		#region IMessageObserver overrides
		/// <summary>
		/// Each helper is a plain membership test over a fixed set of message codes. No code
		/// appears in both sets, so a message is at most one of a hierarchy change or a property
		/// change.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected static bool IsHierarchyChangeNotification(uint message)
		{
			return message == 246u
				   || message == 32u;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected static bool IsNodePropertyChangeNotification(uint message)
		{
			return message == 80u
				   || message == 247u
				   || message == 577u
				   || message == 576u
				   || message == 528u
				   || message == 258u
				   || message == 592u;
		}
		#endregion
	}
}
