/*
 * Read-only string property descriptor keyed by GetName, with the redraw and undoable settings,
 * and its setter does nothing. The constructor is protected, so derived types can build on it
 * while other callers use Create.
 */
using System.Runtime.InteropServices;

using ExplorerFramework;

namespace SceneExplorer
{
    public class FileLinkedProperty : INodePropertyDescriptor<string>
    {
        public static System.ComponentModel.PropertyDescriptor Create()
        {
            return new FileLinkedProperty();
        }

        public static string GetName()
        {
            return "File Linked";
        }

        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        protected FileLinkedProperty()
            : base(GetName(), SceneExplorerResources.GetResourceManager().GetString("FileLinkedProperty"), PropertySettings.Redraw | PropertySettings.Undoable)
        {
        }

        protected override unsafe void DoINodeSetValue(INode* _pINode, string value)
        {
        }
    }
}
