/*
 * Loads the user's FMC phones from the FMC phone service, wraps each one in a FmcPhoneViewModel
 * and publishes them as a read-only collection. Every load replaces the whole collection on the
 * scheduler and disposes the previous items. A load runs at construction, after the settings
 * dialog closes, and when a phone view model calls ReloadAsync after a toggle. Each phone view
 * model holds a reference back to this widget for that reload.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.FmcPhones.Controls;

namespace CYTEREN.UI.ViewModels.Widgets.FmcPhones;

/// <summary>
/// Widget listing the user's FMC phones (mobile numbers that ring along); each can be switched on
/// or off, and the button opens the mobile phone settings.
/// </summary>
public class FmcPhonesViewModel : WidgetViewModel, IContent
{
    private readonly IUciFmcPhoneService _uciFmcPhoneService;
    private readonly IDialogService _dialogService;
    private readonly IScheduler _scheduler;
    private bool _disposed;

    /// <summary>
    /// Starts as an empty collection, so bindings and Dispose have something to enumerate before
    /// the first load finishes.
    /// </summary>
    [Reactive] public ReadOnlyObservableCollection<FmcPhoneViewModel> FmcPhones { get; private set; } = new(new ObservableCollection<FmcPhoneViewModel>());

    public ReactiveCommand<Unit, Unit> CommandLoadFmcPhones { get; }
    public ReactiveCommand<Unit, Unit> CommandOpenRedirectSettingsDialog { get; }

    public FmcPhonesViewModel(IUciFmcPhoneService? uciFmcPhoneService = null, IDialogService? dialogService = null, IScheduler? scheduler = null)
    {
        _uciFmcPhoneService = uciFmcPhoneService ?? Locator.Current.GetService<IUciFmcPhoneService>()!;
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;
        // The scheduler can be injected; by default, collection swaps run on the UI thread.
        _scheduler = scheduler ?? RxApp.MainThreadScheduler;

        CommandLoadFmcPhones = ReactiveCommand.CreateFromTask(LoadFmcPhonesAsync);
        CommandOpenRedirectSettingsDialog = ReactiveCommand.CreateFromTask(OpenRedirectSettingsDialogAsync);

        // The phones are read from the server once when the widget is created; the settings
        // dialog reloads them after a change.
        CommandLoadFmcPhones.Execute().Subscribe();
    }

    /// <summary>
    /// Fetching the phones and building their view models run on the caller's thread; only the swap
    /// is scheduled. An empty result from the server yields an empty collection.
    /// </summary>
    private async Task LoadFmcPhonesAsync()
    {
        var uciFmcPhones = await _uciFmcPhoneService.GetFmcPhonesAsync(true);
        // Each new item gets this widget, so its toggle can trigger a reload.
        var fmcPhones = uciFmcPhones.Select(uciFmcPhone => new FmcPhoneViewModel(uciFmcPhone, this, _uciFmcPhoneService)).ToList();

        _scheduler.Schedule(() =>
        {
            // The old collection is captured before the swap, and its items are disposed only
            // after the new one is in place, so the view is never bound to disposed items.
            var oldFmcPhones = FmcPhones;
            FmcPhones = new ReadOnlyObservableCollection<FmcPhoneViewModel>(new ObservableCollection<FmcPhoneViewModel>(fmcPhones));

            foreach (var fmcPhone in oldFmcPhones)
            {
                fmcPhone.Dispose();
            }
        });
    }

    private async Task OpenRedirectSettingsDialogAsync()
    {
        // Reloads only after the dialog task completes, so changes made in the dialog are picked
        // up.
        await _dialogService.OpenSettingsDialogAsync(SettingsCategory.Redirection, SettingsSection.FmcPhones);
        await LoadFmcPhonesAsync();
    }

    /// <summary>
    /// Asks for the phones again, after one of them was changed on the server.
    /// </summary>
    public async Task ReloadAsync()
    {
        await LoadFmcPhonesAsync();
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandLoadFmcPhones?.Dispose();
                CommandOpenRedirectSettingsDialog?.Dispose();

                // Disposes only the items of the current collection, because earlier collections
                // were already disposed at each swap.
                foreach (var fmcPhone in FmcPhones)
                {
                    fmcPhone.Dispose();
                }
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// A singleton widget with neither a filter type nor an info type. Its default size is 6 high
    /// by 4 wide, with a minimum of 4 by 3.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new()
    {
        Title = LocalizationResource.CommonFmcPhones,
        IconUri = ImageManager.GetIconUri("ifmc.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.FmcPhones,
        AttachableGroup = AttachableGroup.Telephony,
        AttachableType = CYTEREN.UI.Controls.AttachableType.Singleton,
        WorkspaceFrameContentFilterType = null,
        WorkspaceFrameContentInfoType = null,
        DefaultHeight = 6,
        DefaultWidth = 4,
        MinimalHeight = 4,
        MinimalWidth = 3,
    };
}
