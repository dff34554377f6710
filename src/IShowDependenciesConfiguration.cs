using System;
using System.Runtime.InteropServices;

using CSharpUtilities;

namespace SceneExplorer
{
    /// <summary>
    /// Provides the setting that controls whether dependencies are shown.
    /// </summary>
    public interface IShowDependenciesConfiguration
    {
        /// <summary>
        /// Gets or sets a value indicating whether showing dependencies is enabled.
        /// </summary>
        bool ShowDependenciesEnabled
        {
            // The U1 marshalling makes the getter return a single-byte bool across the interop
            // boundary rather than the default four-byte form.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            // The setter takes its bool as a single byte too, matching the getter.
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Occurs when <see cref="ShowDependenciesEnabled"/> changes.
        /// </summary>
        event EventHandler<ValueChangedEventArgs<bool>> ShowDependenciesEnableChanged;
    }
}
