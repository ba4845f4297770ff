/*
 * Base view model for one settings category page. It holds the category's section view models,
 * tracks which section is selected, and offers Save and Cancel commands. Both commands end by
 * asking the owning SettingsViewModel to return to its overview. Saving walks only the sections
 * whose IsChanged reports true, and GetChangedState uses the same check. Subclasses supply the
 * category metadata, fill SettingSections, and can push false into IsValid to disable saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.UI.Helper.Dialog;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.Tabs;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.ViewViewModels;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Base;

public abstract class SettingsCategoryViewModel : DisposableReactiveObject
{
    /// <summary>
    /// Starts as an empty list; Dispose disposes each entry and then sets the property to null.
    /// </summary>
    [Reactive] public List<SettingsSectionViewModel>? SettingSections { get; protected set; }

    [Reactive] public SettingsSectionViewModel? SelectedAnchor { get; set; }

    public ReactiveCommand<Unit, Unit> SaveCommand { get; }
    public ReactiveCommand<Unit, Unit> CancelCommand { get; }

    public abstract SettingsCategory SettingsCategory { get; }
    public abstract string Title { get; }
    public abstract string Description { get; }
    public abstract Uri? ImageUri { get; }

    protected readonly Logger Logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// Keeps only the latest value, so the save command gets the current validity as soon as it
    /// subscribes.
    /// </summary>
    protected ISubject<bool> IsValid { get; } = new ReplaySubject<bool>(1);
    private readonly SettingsViewModel _settingsViewModel;
    private readonly IDialogService _dialogService;

    private bool _disposed;


    protected SettingsCategoryViewModel(SettingsViewModel settingsViewModel, IDialogService? dialogService = null)
    {
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;
        _settingsViewModel = settingsViewModel;
        SettingSections = new List<SettingsSectionViewModel>();

        // Pushed before SaveCommand is created, so the command starts enabled instead of waiting
        // for a first value.
        IsValid.OnNext(true);
        SaveCommand = ReactiveCommand.CreateFromTask(SaveAsync, IsValid.AsObservable());
        CancelCommand = ReactiveCommand.CreateFromTask(CancelAsync);
    }

    public virtual async Task SaveAsync()
    {
        // Changed sections are saved one after another in list order; an exception from one is
        // caught and reported in a message dialog, and the loop moves on to the next section.
        foreach (var anchor in SettingSections!.Where(anchor => anchor.IsChanged()))
        {
            try
            {
                await anchor.SaveAsync();
            }
            catch (Exception)
            {
                await _dialogService.OpenDialogAsync<MessageViewModel>(new MessageViewModel("FAILED", string.Empty));
            }
        }

        // Reached whether or not any section threw while saving.
        await NavigateOverviewAsync();
    }

    public virtual async Task CancelAsync()
    {
        await NavigateOverviewAsync();
    }

    public virtual SettingsChangedState GetChangedState()
    {
        if (SettingSections != null && SettingSections.Any(anchor => anchor.IsChanged()))
        {
            return SettingsChangedState.Changed;
        }

        return SettingsChangedState.NotChanged;
    }

    /// <summary>
    /// The default does nothing and completes at once; a category can override it to add its own
    /// work.
    /// </summary>
    public virtual Task ExecuteChangedExclusiveAsync()
    {
        return Task.CompletedTask;
    }

    public virtual bool CanNavigate()
    {
        return true;
    }

    public void SelectSection(SettingsSection? settingsSection = null)
    {
        if (settingsSection is null)
        {
            SelectedAnchor = SettingSections?.FirstOrDefault();
            return;
        }

        // Single throws when no section or more than one section matches; the catch then falls
        // back to the first section, or null when the list is empty or null.
        try
        {
            SelectedAnchor =
                SettingSections!.Single(settingsSectionViewModel =>
                    settingsSectionViewModel.SettingsSection == settingsSection);
        }
        catch (Exception)
        {
            SelectedAnchor = SettingSections?.FirstOrDefault();
        }
    }

    private async Task NavigateOverviewAsync()
    {
        // Passes the string "False" as the argument.
        await _settingsViewModel.NavigateOverviewAsync(bool.FalseString);
    }


    /// <summary>
    /// The cleanup runs only once, guarded by _disposed, but base.Dispose is called every time.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                SaveCommand?.Dispose();
                CancelCommand?.Dispose();
                SettingSections?.ForEach(anchor => { anchor?.Dispose(); });
                SettingSections = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
