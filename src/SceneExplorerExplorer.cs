using System;
using CSharpUtilities;
using ExplorerFramework;

namespace SceneExplorer
{
    /// <summary>
    /// The scene explorer's explorer: an explorer that can show the dependencies of its nodes.
    /// </summary>
    public class SceneExplorerExplorer : Explorer, IShowDependenciesConfiguration
    {
        public SceneExplorerExplorer(DataFacade dataFacade)
            : base(dataFacade)
        {
        }

        /// <summary>
        /// Gets or sets whether dependencies are shown; a change raises ShowDependenciesEnableChanged.
        /// </summary>
        public bool ShowDependenciesEnabled
        {
            get { return mShowDependenciesEnabled; }
            set
            {
                if (mShowDependenciesEnabled != value)
                {
                    mShowDependenciesEnabled = value;
                    DelegateCaller.Call(ShowDependenciesEnableChanged, this, new ValueChangedEventArgs<bool>(!value, value));
                }
            }
        }

        public event EventHandler<ValueChangedEventArgs<bool>> ShowDependenciesEnableChanged;

        private bool mShowDependenciesEnabled;
    }
}
