/*
 * Exposes the host's dark-theme flag to managed code as a one-byte marshalled boolean.
 */
using System.Runtime.InteropServices;
using MaxExplorerBindings;

namespace SceneExplorer
{
    public abstract class ColorUtilities
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsUsingDarkTheme()
        {
			return NativeMethods.IsUsingDarkTheme();
		}
    }
}
