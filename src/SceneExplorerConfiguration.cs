namespace SceneExplorer
{
    /// <summary>
    /// One explorer configuration, saved as XAML in an ".explorer" file.
    /// </summary>
    public class SceneExplorerConfiguration
    {
        /// <summary>
        /// Gets or sets the name the configuration is shown under.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the file name (without folder) the configuration was loaded from or saved to.
        /// </summary>
        public string File { get; set; }
    }
}
