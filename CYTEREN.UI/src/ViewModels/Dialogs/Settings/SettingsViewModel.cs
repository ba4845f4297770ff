/*
 * Runs the settings dialog by switching SelectedSettingCategory between an overview page and one
 * of the category tabs built in the constructor. The constructor opens either the overview or a
 * requested category and section, and then wires the commands. Before the overview is shown,
 * NavigateOverviewAsync can check the open tab for unsaved changes. For simple changes it asks the
 * user through the ConfirmNavigateOverview interaction, so a view must handle that interaction by
 * supplying a dialog owner. Dispose releases the commands, every tab and the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat;
using CYTEREN.UI.ViewModels.Dialogs.Settings.ExpertMode;
using CYTEREN.UI.ViewModels.Dialogs.Settings.FunctionKeyEditor;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Overview;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings
{
    public class SettingsViewModel : DialogViewModel
    {
        private readonly Logger          _logger = NLogConfigurator.GetLogger4CurrentClass();
        private readonly IDialogService  _dialogService;

        private bool _disposed;

        /// <summary>
        /// Holds the category tabs, each created once with this view model as its parent.
        /// NavigateAsync finds a tab with Single, so each SettingsCategory must appear exactly
        /// once. The list is set to null on dispose.
        /// </summary>
        private List<SettingsCategoryViewModel>? _settingOverviewTabs;

        /// <summary>
        /// Holds either the overview page or one of the tabs. Its runtime type decides whether
        /// NavigateOverviewCommand can run, whether NavigateOverviewAsync checks for changes and
        /// whether NavigateAsync disposes it.
        /// </summary>
        [Reactive] public DisposableReactiveObject? SelectedSettingCategory { get; set; }

        public readonly        Uri  ImageUriOverview       = ImageManager.GetIconUri("arrow_left.svg");
        /// <summary>
        /// The handler receives a function that opens the save-changes message for a given owner,
        /// and the handler must return that function's result. ReactiveUI throws from Handle when
        /// no handler is registered.
        /// </summary>
        public Interaction<Func<IDialogOwner, Task<DialogResult>>, DialogResult> ConfirmNavigateOverview { get; } = new();

        public ReactiveCommand<string, Unit> NavigateOverviewCommand { get; }
        public ReactiveCommand<Unit, Unit>   CleanUpCommand          { get; }

        public SettingsViewModel(SettingsCategory? settingsCategory = null, SettingsSection? settingsSection = null,
                                 IDialogService? dialogService = null)
        {
            // Falls back to the Splat locator when no service is passed in. The null-forgiving
            // operator means a missing registration is not caught here.
            _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;
            
            _settingOverviewTabs = new List<SettingsCategoryViewModel>
            {
                new SettingsUserAccountViewModel(this),
                new SettingsTelephonyViewModel(this),
                new SettingsChatViewModel(this),
                new SettingsPersonalizationViewModel(this),
                new SettingsBrowserViewModel(this),
                new SettingsRedirectionViewModel(this),
                new SettingsFunctionKeyEditorViewModel(this),
                new SettingsExpertModeViewModel(this),
            };

            // With no category, the overview opens without the change check ("False"), because no
            // tab has been opened yet.
            if (settingsCategory == null)
            {
                NavigateOverviewAsync(bool.FalseString).Await();
            }
            else
            {
                // This event is recorded only when the dialog is opened straight to a category.
                TrackingUtils.TrackEvent(TrackedEvent.ShowSettings, "ShortcutCategory", settingsCategory.Value);
                NavigateAsync(settingsCategory.Value, settingsSection).Await();
            }

            // Going back to the overview is allowed only while a tab, not the overview page, is
            // selected.
            var canNavigateOverview = this.WhenAnyValue(x => x.SelectedSettingCategory)
                                          .Select(selectedSettingCategory => selectedSettingCategory is SettingsCategoryViewModel);

            // The command parameter is the string "True" or "False", which NavigateOverviewAsync
            // parses.
            NavigateOverviewCommand = ReactiveCommand.CreateFromTask<string>(NavigateOverviewAsync,
                                                                             canNavigateOverview);
            CleanUpCommand          = ReactiveCommand.Create(CleanUpDialog);
        }

        /// <summary>
        /// Switches to the tab for settingsCategory and selects the given section in it. If the tab
        /// refuses through CanNavigate, the selection stays unchanged. Any exception, including
        /// Single finding zero or several matches, is logged, and the dialog then falls back to the
        /// overview with the change check on.
        /// </summary>
        public async Task NavigateAsync(SettingsCategory settingsCategory, SettingsSection? settingsSection = null)
        {
            try
            {
                TrackingUtils.TrackEvent(TrackedEvent.TabChanged, "Category", settingsCategory);

                SettingsCategoryViewModel settingsTab = _settingOverviewTabs!.Single(settingsTab => settingsTab.SettingsCategory == settingsCategory);

                if (settingsTab.CanNavigate())
                {
                    // Only an overview page is disposed when it is left. Tabs live in
                    // _settingOverviewTabs and are reused, so they are not disposed here.
                    if (SelectedSettingCategory is SettingsOverviewViewModel)
                    {
                        SelectedSettingCategory?.Dispose();
                    }

                    // The section is selected before the tab becomes current, so the tab is shown
                    // already positioned.
                    settingsTab.SelectSection(settingsSection);
                    SelectedSettingCategory = settingsTab;
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                await NavigateOverviewAsync(bool.TrueString);
            }
        }

        /// <summary>
        /// Takes a string because the command binds its parameter as a string. bool.Parse throws on
        /// anything other than true or false in any casing. When the check is on and a tab is open,
        /// ChangedSimple asks the user and saves only on the primary (Save) button.
        /// ChangedExclusive runs the tab's own handling without asking. Every other state, and
        /// every dialog result other than Primary, goes straight on. In all these cases, a new
        /// overview page ends the call.
        /// </summary>
        public async Task NavigateOverviewAsync(string checkForChanged)
        {
            // Do something asynchronous to display the previous changed state
            // This feels awkward but we need to await the dialog result somehow or otherwise we would need to convert the
            // whole DialogService to have a synchronous mode
            if (bool.Parse(checkForChanged) && SelectedSettingCategory is SettingsCategoryViewModel settingsCategory)
            {
                SettingsChangedState changedState = settingsCategory.GetChangedState();

                if (changedState is SettingsChangedState.ChangedSimple)
                {
                    // Handle completes only after the view's handler has run the function below
                    // and returned its result.
                    DialogResult dialogResult = await ConfirmNavigateOverview.Handle(async dialogOwner =>
                                                                                     {
                                                                                         string message = LocalizationResource.SaveChangesMessage;

                                                                                         string primaryButtonCaption = LocalizationResource.CommonSave;

                                                                                         MessageViewModel messageViewModel =
                                                                                             new(message, string.Empty,
                                                                                                 submitText: primaryButtonCaption);

                                                                                         return await _dialogService.OpenDialogAsync(messageViewModel,
                                                                                             dialogOwner);
                                                                                     });

                    // The Save caption is on the primary (submit) button.
                    if (dialogResult == Models.Dialogs.DialogResult.Primary)
                    {
                        await settingsCategory.SaveAsync();
                    }
                }
                else if (changedState is SettingsChangedState.ChangedExclusive)
                {
                    await settingsCategory.ExecuteChangedExclusiveAsync();
                }
            }

            // Builds a new overview page every time and gives it all the tabs.
            SelectedSettingCategory = new SettingsOverviewViewModel(this, _settingOverviewTabs!);
        }

        private void CleanUpDialog()
        {
            // Disposes the dialog through the service on the thread pool. The task is not awaited,
            // so this method returns before disposal finishes.
            Task.Run(_dialogService.Dispose<SettingsViewModel>);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing beyond the base call. Managed members
        /// are released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    NavigateOverviewCommand?.Dispose();
                    CleanUpCommand?.Dispose();

                    // All tabs are disposed first, then the current selection, which may be an
                    // overview page that is not in the list.
                    _settingOverviewTabs?.ForEach(settingOverviewTab => settingOverviewTab.Dispose());
                    SelectedSettingCategory?.Dispose();

                    _settingOverviewTabs = null;
                    SelectedSettingCategory   = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
