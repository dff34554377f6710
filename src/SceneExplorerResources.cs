using System;
using System.Resources;
using System.Drawing;
using CSharpUtilities;

namespace SceneExplorer
{
    /// <summary>
    /// This class is primarily responsible for management of the ExtendedResourceManager, and for
    /// providing convenient accessors for commonly-used, image and string resources.
    /// </summary>
    abstract class SceneExplorerResources
    {
        /// <summary>
        /// All lookups share one manager, created once from this type's assembly resources.
        /// </summary>
        public static ExtendedResourceManager GetResourceManager()
        {
            return sResourceManager;
        }

        public static String GetString(String key)
        {
            // Returns whatever the manager yields for the key; callers pass non-localized key
            // names.
            return GetResourceManager().GetString(key);
        }

        public static MultiIcon GetMultiIcon(String key)
        {
            return GetResourceManager().GetMultiIcon(key);
        }

        public static Icon GetIcon(String key)
        {
            return GetResourceManager().GetIcon(key);
        }

        public static Image GetImage(String key)
        {
            return GetResourceManager().GetImage(key);
        }

        /// <summary>
        /// Initialized with the type, so every accessor below can rely on it being non-null.
        /// </summary>
        private static ExtendedResourceManager sResourceManager = new ExtendedResourceManager(typeof(SceneExplorerResources));
    }
}
