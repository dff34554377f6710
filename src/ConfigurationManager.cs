/*
 * Keeps the single list of scene explorer configurations, which are XAML files ending in the
 * explorer extension. The static constructor builds the shared file-name sanitizer and reader
 * settings, creates the instance and auto-loads. Auto-loading copies each default file from the
 * scripts library into the user UI folder when no user copy exists. It then deserializes every
 * explorer file in that folder with XamlReader and adds each one to Configurations. Saving goes
 * through FileUtilities.SafeWriteXml with SaveCurrentConfiguration as the callback, so every save
 * path first stores its configuration in the shared mCurrentSaveConfiguration field.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using CSharpUtilities;
using ManagedServices;

namespace SceneExplorer
{
    public class ConfigurationManager
    {
        /// <summary>
        /// Created once in the static constructor, so Configurations is already loaded when this is
        /// first read.
        /// </summary>
        public static ConfigurationManager Instance => sInstance;

        public ObservableCollection<SceneExplorerConfiguration> Configurations => mConfigurations;

        /// <summary>
        /// A full path is used so AutoLoadConfigurations can compare it, ignoring case, with the
        /// full paths of files found on disk.
        /// </summary>
        public static string DefaultSceneExplorerPath => Path.GetFullPath(Path.Combine(PathSDK.GetDirectoryPath(PathSDK.DirectoryID.ScriptsLibrary), "DefaultSceneExplorer" + ExplorerFileExtension));

        public static string DefaultSelectByNamePath => Path.GetFullPath(Path.Combine(PathSDK.GetDirectoryPath(PathSDK.DirectoryID.ScriptsLibrary), "DefaultSelectByName" + ExplorerFileExtension));

        /// <summary>
        /// AutoLoadConfigurations copies the default here only when this file is missing, so an
        /// existing user copy and its edits are kept.
        /// </summary>
        public static string UserSceneExplorerPath => Path.Combine(PathSDK.GetUiWritePath(), "Scene Explorer" + ExplorerFileExtension);

        public static string UserSelectByNamePath => Path.Combine(PathSDK.GetUiWritePath(), "SelectByName" + ExplorerFileExtension);

        public static string ExplorerFileExtension => ".explorer";

        /// <summary>
        /// Deserializes a XAML file and sets File to the bare file name. It returns null on any
        /// exception, after a debug assert, and that includes a file whose root is not a
        /// SceneExplorerConfiguration: the as cast gives null, and setting File then throws.
        /// </summary>
        public SceneExplorerConfiguration LoadConfiguration(string path)
        {
            SceneExplorerConfiguration result;
            XmlReader reader = null;
            SceneExplorerConfiguration configuration = null;
            Exception loadException = null;

            try
            {
                reader = XmlReader.Create(File.Open(path, FileMode.Open, FileAccess.Read), sReaderSettings);
                configuration = System.Windows.Markup.XamlReader.Load(reader) as SceneExplorerConfiguration;
                configuration.File = Path.GetFileName(path);
                result = configuration;
            }
            catch (Exception exception)
            {
                loadException = exception;
                System.Diagnostics.Debug.Assert(false, loadException.ToString());
                result = null;
            }
            finally
            {
                // Reader is still null when File.Open or XmlReader.Create threw.
                reader?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// The configuration is parked in the shared field because the write callback receives only
        /// an XmlWriter.
        /// </summary>
        public void SaveConfiguration(SceneExplorerConfiguration configuration, string path)
        {
            mCurrentSaveConfiguration = configuration;
            FileUtilities.SafeWriteXml(path, SaveCurrentConfiguration);
        }

        /// <summary>
        /// Writes into the user UI folder, where AutoLoadConfigurations finds it on the next load.
        /// With File set, only the extension is swapped, e.g. File "Mine.xml" is written as
        /// "Mine.explorer". With only a Name, invalid file-name characters are stripped, e.g. "A/B"
        /// gives "AB.explorer", and File becomes that name. With neither set, nothing is written.
        /// </summary>
        public void SaveConfigurationForAutoLoad(SceneExplorerConfiguration configuration)
        {
            if (!string.IsNullOrEmpty(configuration.File))
            {
                var path = Path.Combine(PathSDK.GetUiWritePath(), Path.GetFileNameWithoutExtension(configuration.File) + ExplorerFileExtension);
                mCurrentSaveConfiguration = configuration;
                FileUtilities.SafeWriteXml(path, SaveCurrentConfiguration);
            }
            else if (!string.IsNullOrEmpty(configuration.Name))
            {
                var path = Path.Combine(
                    PathSDK.GetUiWritePath(),
                    sNameSanitizer.Replace(configuration.Name, "") + ExplorerFileExtension);

                configuration.File = Path.GetFileName(path);
                mCurrentSaveConfiguration = configuration;
                FileUtilities.SafeWriteXml(path, SaveCurrentConfiguration);
            }
        }

        /// <summary>
        /// A failed load returns null and is dropped without error; a loaded one is written to the
        /// user folder before it joins the list.
        /// </summary>
        public void ImportConfiguration(string path)
        {
            var configuration = LoadConfiguration(path);
            if (configuration != null)
            {
                SaveConfigurationForAutoLoad(configuration);
                mConfigurations.Add(configuration);
            }
        }

        static ConfigurationManager()
        {
            // Builds a character class of every invalid file-name character, escaped so that
            // characters such as backslash are matched literally inside the brackets.
            sNameSanitizer = new System.Text.RegularExpressions.Regex(string.Format("[{0}]", System.Text.RegularExpressions.Regex.Escape(new string(Path.GetInvalidFileNameChars()))));
            sReaderSettings = new XmlReaderSettings { CloseInput = true, };

            // Create the singleton and auto load configurations
            sInstance = new ConfigurationManager();
            // This runs during type initialization, so an exception here, for example from
            // Directory.GetFiles, surfaces as a TypeInitializationException on first use of the
            // class.
            sInstance.AutoLoadConfigurations();
        }

        private ObservableCollection<SceneExplorerConfiguration> mConfigurations = new ObservableCollection<SceneExplorerConfiguration>();

        private ConfigurationManager()
        {
        }

        private void AutoLoadConfigurations()
        {
            if (!File.Exists(UserSceneExplorerPath) && File.Exists(DefaultSceneExplorerPath))
            {
                FileUtilities.CopyAndMakeWriteable(DefaultSceneExplorerPath, UserSceneExplorerPath);
            }

            if (!File.Exists(UserSelectByNamePath) && File.Exists(DefaultSelectByNamePath))
            {
                FileUtilities.CopyAndMakeWriteable(DefaultSelectByNamePath, UserSelectByNamePath);
            }

            // Only the top level of the user folder is searched.
            var configurationPaths = Directory.GetFiles(PathSDK.GetUiWritePath(), "*" + ExplorerFileExtension);
            for (var i = 0; i < configurationPaths.Length; ++i)
            {
                var path = configurationPaths[i];

                // skip the default configurations
                if (string.Equals(Path.GetFullPath(path), DefaultSceneExplorerPath, StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(Path.GetFullPath(path), DefaultSelectByNamePath, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                var configuration = LoadConfiguration(path);
                if (configuration != null)
                {
                    mConfigurations.Add(configuration);
                }
            }
        }

        /// <summary>
        /// Callback for SafeWriteXml; it reads the configuration that the calling save method
        /// stored just before.
        /// </summary>
        private void SaveCurrentConfiguration(XmlWriter writer)
        {
            System.Windows.Markup.XamlWriter.Save(mCurrentSaveConfiguration, writer);
        }

        private static readonly ConfigurationManager sInstance;
        /// <summary>
        /// Shared by SaveConfiguration and SaveConfigurationForAutoLoad; it holds the last
        /// configuration saved.
        /// </summary>
        private SceneExplorerConfiguration mCurrentSaveConfiguration;
        private static readonly System.Text.RegularExpressions.Regex sNameSanitizer;
        private static readonly XmlReaderSettings sReaderSettings;
    }
}
