/*
 * Cut command that puts the explorer's selected nodes on the in-process explorer clipboard as clip
 * data, with the second flag false. It is valid only when an explorer is attached and has selected
 * nodes.
 */
using System.Linq;
using System.Runtime.InteropServices;
using ExplorerFramework;

namespace SceneExplorer
{
    public class CutNodesCommand : Command
    {
        public static Command Create()
        {
            return new CutNodesCommand();
        }
        
        public override string Name => kName;

        public override bool Cancelable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsValid()
        {
            return null != Explorer && Explorer.HasSelectedNodes(true, true, true);
        }

        public override void Execute()
        {
            if (null != Explorer)
            {
                // OfType keeps only selected nodes that are INodeTraversalNode, so other kinds are
                // dropped; SetData disposes any clip data that was already there.
                ExplorerNodesClipboard.SetData(new ExplorerNodesClipData(Explorer.GetSelectedNodes(true, true, true).OfType<INodeTraversalNode>(), false));
            }
        }

        public override void Cancel()
        {
            
        }

        static CutNodesCommand()
        {
            kName = SceneExplorerResources.GetString("CutNodesCommandName");
        }

        private CutNodesCommand()
        {
        }

        private static readonly string kName;
    }
}
