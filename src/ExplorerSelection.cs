using System;
using System.Collections.Generic;
using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
    /// <summary>
    /// The scene nodes behind an explorer's selection, for the commands that act on them.
    /// </summary>
    internal static class ExplorerSelection
    {
        /// <summary>
        /// The scene node behind an explorer node; null for a node without one (a layer node, or
        /// a node whose scene node is gone).
        /// </summary>
        public static unsafe INode* GetDataNode(TraversalNode node)
        {
            INodeTraversalNode sceneNode = node as INodeTraversalNode;
            return (null == sceneNode) ? null : sceneNode.GetDataNode();
        }

        /// <summary>
        /// The scene nodes of the selected explorer nodes, without the scene's root node.
        /// </summary>
        public static unsafe List<SceneNode> GetSceneNodes(Explorer explorer)
        {
            List<SceneNode> nodes = new List<SceneNode>();
            foreach (TraversalNode node in explorer.GetSelectedNodes(false, true, false))
            {
                INode* dataNode = GetDataNode(node);
                if (null != dataNode && !dataNode->Record.IsRoot)
                {
                    nodes.Add(dataNode->Record);
                }
            }
            return nodes;
        }

        /// <summary>
        /// Changes the container of each selected container; other nodes are left alone.
        /// </summary>
        public static void ChangeContainers(Explorer explorer, Action<ContainerData> change)
        {
            foreach (SceneNode node in GetSceneNodes(explorer))
            {
                node.ChangeContainer(change);
            }
        }

        /// <summary>
        /// Changes each selected group head; other nodes are left alone.
        /// </summary>
        public static void ChangeGroups(Explorer explorer, Action<SceneNode> change)
        {
            foreach (SceneNode node in GetSceneNodes(explorer))
            {
                if (node.GroupHead)
                    change(node);
            }
        }

        /// <summary>
        /// Changes the rigid body of each selected node that has the dynamics modifier; nodes
        /// without it are left alone.
        /// </summary>
        public static unsafe void ChangeRigidBodies(Explorer explorer, Action<RigidBody> change)
        {
            foreach (SceneNode node in GetSceneNodes(explorer))
            {
                Modifier* modifier = IPhysXHelper.GetRigidBodyModifier(node.Native);
                if (null != modifier)
                {
                    change(IPhysXHelper.GetRigidBody(modifier));
                    IPhysXHelper.Changed(modifier);
                }
            }
        }
    }
}
