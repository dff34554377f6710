/*
 * Toggles dependency display for one explorer and keeps the scene-wide DependentsFlagged flag set
 * while any explorer has it enabled. Assigning Explorer unchecks and unsubscribes from the old
 * explorer, then subscribes to the new one's change event and refreshes the checked state. The
 * handler keeps a static count of enabled explorers shared by every instance: the first enable
 * sets the scene flag and the last disable clears it. The command reads as checked only when both
 * the explorer's setting and the scene flag are on.
 */
using System;
using System.Text;

using ExplorerFramework;
using CSharpUtilities;

namespace SceneExplorer
{
    /// <summary>
    /// Toggles the display of dependent objects in the Explorer containing this property column.
    /// </summary>
    public partial class ShowDependenciesCommand : CheckableCommand, ICheckable
    {
        #region Static Methods

        /// <summary>
        /// Creates this toggle command.
        /// </summary>
        /// <returns></returns>
        public static Command Create()
        {
            Command resultCommand = new ShowDependenciesCommand();
            return resultCommand;
        }

        #endregion Static Methods

        #region Command Implementation

        public override string Name
        {
            get { return kName; }
        }

        public override Explorer Explorer
        {
            set
            {
                // The explorer must implement IShowDependenciesConfiguration because
                // ShowDependenceConfiguration casts it.
                System.Diagnostics.Debug.Assert(value is IShowDependenciesConfiguration || value == null);
                if (Explorer != null)
                {
                    // Unchecking before unsubscribing means that, if the configuration raises its
                    // change event, the handler still runs and takes this explorer out of the
                    // shared count.
                    UncheckCommand();

                        ShowDependenceConfiguration.ShowDependenciesEnableChanged -=
                            new EventHandler<ValueChangedEventArgs<bool>>(HandleShowDependenciesEnableChanged);
                }
                base.Explorer = value;
                if (Explorer != null)
                {
                    ShowDependenceConfiguration.ShowDependenciesEnableChanged +=
                        new EventHandler<ValueChangedEventArgs<bool>>(HandleShowDependenciesEnableChanged);
                    base.UpdateCheckedState();
                }
            }
        }

        public override bool IsValid()
        {
            // Rule checked here: an explorer with dependencies enabled implies the scene flag is
            // set.
            System.Diagnostics.Debug.Assert(IsDependentsFlaggedInSceneExplorer() || !ShowDependenceConfiguration.ShowDependenciesEnabled);
            return true;
        }

        public override void Execute()
        {
            if (!IsValid())
                return;

            if (Checked)
                UncheckCommand();
            else
                CheckCommand();
        }

        protected override bool IsChecked()
        {
            // Both must hold. For example, with the setting on but the scene flag cleared, this
            // returns false.
            bool CheckedState = ShowDependenceConfiguration.ShowDependenciesEnabled && IsDependentsFlaggedInSceneExplorer();
            return CheckedState;
        }

        protected void UncheckCommand()
        {
            // The setting is written only when it actually changes.
            if (ShowDependenceConfiguration.ShowDependenciesEnabled)
                ShowDependenceConfiguration.ShowDependenciesEnabled = false;
        }

        private void CheckCommand()
        {
            if (!ShowDependenceConfiguration.ShowDependenciesEnabled)
                ShowDependenceConfiguration.ShowDependenciesEnabled = true;
        }

        private IShowDependenciesConfiguration ShowDependenceConfiguration
        {
            // The cast throws if the explorer does not implement the interface.
            get { return (IShowDependenciesConfiguration)Explorer; }
        }

        #endregion Command Implementation

        /// <summary>
        /// Sets the host's flag that makes it mark the dependents of nodes for the explorers.
        /// </summary>
        private static void FlagDependentsForSceneExplorer(bool flag)
        {
            ManagedServices.Scene.Current.DependentsFlagged = flag;
        }

        private static bool IsDependentsFlaggedInSceneExplorer()
        {
            return ManagedServices.Scene.Current.DependentsFlagged;
        }

        private static readonly string kName = SceneExplorerResources.GetResourceManager().GetString("ShowDependenciesCommandName");

        /// <summary>
        /// Shared by all instances. For example, two explorers enabling takes it 0→1, which sets
        /// the flag, then 1→2. Disabling one gives 1 and the flag stays; disabling the other gives
        /// 0 and clears it.
        /// </summary>
        private static volatile int sEnabledExplorerCount = 0;

        /// <summary>
        /// Handles the Explorers showDependenciesChanged events by passing on the explorers checked dependency state.
        /// </summary>
        /// <param name="sender">The object throwing this event</param>
        /// <param name="e">The event arguments</param>
        private void HandleShowDependenciesEnableChanged(object sender, ValueChangedEventArgs<bool> e)
        {
            if (e.NewValue)
            {
                sEnabledExplorerCount++;
                if (sEnabledExplorerCount == 1)
                    FlagDependentsForSceneExplorer(true);
            }
            else
            {
                sEnabledExplorerCount--;
                if (sEnabledExplorerCount == 0)
                    FlagDependentsForSceneExplorer(false);
            }
            // The checked state depends on the scene flag just written, so it is refreshed last.
            UpdateCheckedState();
        }
    }
}
