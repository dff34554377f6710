using System.ComponentModel;
using System.Runtime.InteropServices;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// Read-only string column showing one imported attribute of a node, kept by the importer
    /// in the node's user properties.
    /// </summary>
    public class RevitAttributeProperty : INodePropertyDescriptor<string>
    {
        /// <summary>
        /// The user property keys of the imported category and attributes, in column order.
        /// </summary>
        private static readonly string[] kAttributeKeys = { "Category", "Family", "Type" };

        /// <summary>
        /// Adds one column for the imported category and each imported attribute.
        /// </summary>
        public static void CreateRevitAttributeProperties(PropertyRegistry registry)
        {
            foreach (string key in kAttributeKeys)
            {
                registry.AddProperty(new RevitAttributeProperty(key));
            }
        }

        /// <summary>
        /// Imported values are informational, so they cannot be edited.
        /// </summary>
        public override bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return true; }
        }

        private RevitAttributeProperty(string key)
            : base("Revit " + key, SceneExplorerResources.GetString("Revit" + key + "Property"))
        {
            mKey = key;
        }

        /// <summary>
        /// The node's value for the attribute; null when it has none.
        /// </summary>
        protected unsafe override object DoINodeGetValue(INode* node)
        {
            string value;
            return node->Record.UserProperties.TryGetValue(mKey, out value) ? value : null;
        }

        protected unsafe override void DoINodeSetValue(INode* node, string value)
        {
            // Read-only: imported values are never written back.
        }

        private readonly string mKey;
    }
}
