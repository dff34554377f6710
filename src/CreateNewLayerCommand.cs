/*
 * Command that creates a new layer and moves the explorer's selected scene nodes onto it. The
 * layer name comes from a format resource filled with the current layer count, so with 3 layers
 * the placeholder gets 3. The command is valid only while attached to an explorer and cannot be
 * cancelled.
 */
using System.Runtime.InteropServices;
using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
    public class CreateNewLayerCommand : Command
    {
        public static Command Create()
        {
            return new CreateNewLayerCommand();
        }

        public static string GetCommandName()
        {
            return kName;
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
            return null != Explorer;
        }

        public override void Cancel()
        {
           
        }

        static CreateNewLayerCommand()
        {
            kName = SceneExplorerResources.GetResourceManager().GetString("CreateNewLayerCommandName");
        }

        private static readonly string kName;

        /// <summary>
        /// Creates a new layer holding the selected nodes.
        /// </summary>
        public override void Execute()
        {
            // The count is read before CreateLayer runs, because arguments are evaluated first, so
            // it does not include the new layer.
            SceneLayer layer = Scene.Current.CreateLayer(
                string.Format(SceneExplorerResources.GetString("NewLayerName"), Scene.Current.Layers.Count), null);
            foreach (SceneNode node in ExplorerSelection.GetSceneNodes(Explorer))
            {
                node.Layer = layer;
            }
        }
    }
}
