/*
 * Static string properties that each fetch one string-table entry on every read, delegating to
 * SceneExplorer.SceneExplorerResources.GetString.
 */
namespace SceneExplorer.Properties
{
    /// <summary>
    /// Typed access to the project's string table for the names read this way.
    /// </summary>
    internal class SceneExplorerResources
    {
        /// <summary>
        /// Each key is the property's own name, so renaming a property must keep its key string
        /// unchanged.
        /// </summary>
        internal static string ObjectTypeProperty
        {
            get { return SceneExplorer.SceneExplorerResources.GetString("ObjectTypeProperty"); }
        }

        internal static string ShadowSampleRangeProperty
        {
            get { return SceneExplorer.SceneExplorerResources.GetString("ShadowSampleRangeProperty"); }
        }

        internal static string ShadowTypeProperty
        {
            get { return SceneExplorer.SceneExplorerResources.GetString("ShadowTypeProperty"); }
        }

        internal static string WireColorProperty
        {
            get { return SceneExplorer.SceneExplorerResources.GetString("WireColorProperty"); }
        }
    }
}
