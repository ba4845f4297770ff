/*
 * Keeps a live, UI-bound list of the user's own non-group redirects of type Always from the UCI
 * redirect service. From that list it derives whether every redirect is disabled. That flag drives
 * the localized label of a toggle command, which acts on all listed redirects at once. A second
 * command opens the redirection section of the settings dialog. Both pipeline subscriptions and
 * both commands are released in Dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects.Controls;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls;

public class OwnAlwaysRedirectsViewModel : DisposableReactiveObject
{
    private readonly IDialogService _dialogService;
    private bool _disposed;

    private readonly IDisposable _areRedirectionsDisabledSubscribe;
    private readonly IDisposable _toggleRedirectionsDescriptionSubscribe;

    /// <summary>
    /// Filled by Bind in the constructor pipeline, so it changes only on the scheduler given there,
    /// which is the main thread by default.
    /// </summary>
    private readonly ReadOnlyObservableCollection<AlwaysRedirectViewModel> _ownAlwaysRedirections;

    [ObservableAsProperty]
    public bool AreRedirectionsDisabled { get; } = false;

    [ObservableAsProperty]
    public string ToggleRedirectionsDescription { get; }

    public ReadOnlyObservableCollection<AlwaysRedirectViewModel> OwnAlwaysRedirections => _ownAlwaysRedirections;

    public ReactiveCommand<Unit, Unit> CommandOpenRedirectSettingsDialog { get; }

    public ReactiveCommand<Unit, Unit> CommandToggleRedirections { get; }

    public OwnAlwaysRedirectsViewModel(IUciRedirectService? uciRedirectService = null,
        IDialogService? dialogService = null,
        IScheduler? scheduler = null)
    {
        uciRedirectService ??= Locator.Current.GetService<IUciRedirectService>()!;
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;

        // DisposeMany sits after Bind, so each AlwaysRedirectViewModel is disposed once it leaves
        // the source list. AutoRefresh re-emits when an item's IsEnabled changes, so the All check
        // runs again. For example, with two redirects where one is enabled, the result is false.
        // An empty list yields true, because All is true on no items, and the label then offers
        // enabling all.
        _areRedirectionsDisabledSubscribe = uciRedirectService

            // Connect to own UCI redirection setting list
            .Connect()

            // Filter for all non group redirects and those with State Always
            .Filter(x => x is { IsGroupRedirect: false, UciRedirectType: UciRedirectSettingType.Always })

            // Transform valid UCI entries to view model
            .Transform(uciRedirectSetting => new AlwaysRedirectViewModel(uciRedirectSetting, null, null))

            // Bind on correct scheduler
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)

            // Bind UCI entries to own always redirects collection
            .Bind(out _ownAlwaysRedirections)

            // Dispose entries on remove
            .DisposeMany()

            // Re-calculate on property change
            .AutoRefresh(x => x.IsEnabled)
            .ToCollection()
            .Select(x => x.All(y => !y.IsEnabled))

            // Get result on correct scheduler
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)

            // Bind to AreRedirectionsDisabled property
            .ToPropertyEx(this, x => x.AreRedirectionsDisabled);

        // When every redirect is disabled, including when there are none, the label is the "enable
        // all" text. Otherwise it is the "disable all" text.
        _toggleRedirectionsDescriptionSubscribe = this
            .WhenAnyValue(x => x.AreRedirectionsDisabled)
            .Select(areRedirectionsDisabled => areRedirectionsDisabled
                ? LocalizationResource.FocusAreaOwnAlwaysRedirectionEnableAll
                : LocalizationResource.FocusAreaOwnAlwaysRedirectionDisableAll)
            .ToPropertyEx(this, x => x.ToggleRedirectionsDescription);

        CommandOpenRedirectSettingsDialog = ReactiveCommand.CreateFromTask(OpenRedirectSettingsDialogAsync);
        CommandToggleRedirections = ReactiveCommand.CreateFromTask(ToggleRedirectionsAsync);
    }

    private async Task OpenRedirectSettingsDialogAsync()
    {
        await _dialogService.OpenSettingsDialogAsync(SettingsCategory.Redirection, SettingsSection.Redirections);
    }

    private async Task ToggleRedirectionsAsync()
    {
        TrackingUtils.TrackEvent(TrackedEvent.ButtonClicked, "Action", "ToggleRedirections");

        // Save current disabled state and change all redirects to new desired state
        bool currentlyDisabled = AreRedirectionsDisabled;
        // ToList starts every toggle before waiting. WhenAll then waits for all of them and faults
        // if any one of them faults.
        await Task.WhenAll(_ownAlwaysRedirections
            .Select(ownAlwaysRedirection => ownAlwaysRedirection.ToggleRedirectionAsync(currentlyDisabled))
            .ToList());
    }

    protected override void Dispose(bool disposing)
    {
        // The guard means the subscriptions and commands are disposed only once, however often
        // Dispose is called.
        if (!_disposed)
        {
            if (disposing)
            {
                _areRedirectionsDisabledSubscribe?.Dispose();
                _toggleRedirectionsDescriptionSubscribe?.Dispose();
                CommandOpenRedirectSettingsDialog?.Dispose();
                CommandToggleRedirections?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
