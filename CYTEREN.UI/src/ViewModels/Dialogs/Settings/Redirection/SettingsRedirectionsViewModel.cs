/*
 * Shows the redirect settings supplied by the redirect service, one row per setting, filtered to
 * the redirect type the user selects. The service's observable list is transformed into
 * SettingsRedirectSettingViewModel rows, filtered by SelectedRedirectType and bound to
 * UciRedirectSettingViewModels. Each activation resets every visible row to its stored values,
 * IsChanged checks the visible rows, and on save each changed visible row's edited values are
 * passed to the service. Rows hidden by the filter take part in none of these steps, so their
 * edits are neither reset, counted nor saved.
 */
using System.Reactive.Disposables;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;

public class SettingsRedirectionsViewModel : SettingsSectionViewModel
{
    private readonly IUciRedirectService _uciRedirectService;

    #region Fields

    private readonly IDisposable _uciRedirectSettingViewModelsSubscribe;
    private readonly ReadOnlyObservableCollection<SettingsRedirectSettingViewModel> _uciRedirectSettingViewModels;

    #endregion

    private bool _disposed;

    /// <summary>
    /// Drives the filter; rows whose UciRedirectType differs from this value are left out of
    /// UciRedirectSettingViewModels.
    /// </summary>
    [Reactive] public UciRedirectSettingType SelectedRedirectType { get; set; }

    public override SettingsSection SettingsSection => SettingsSection.Redirections;

    public ReadOnlyObservableCollection<SettingsRedirectSettingViewModel> UciRedirectSettingViewModels => _uciRedirectSettingViewModels;

    /// <summary>
    /// A caller may pass the scheduler on which the filter reacts to type changes; without one, the
    /// main-thread scheduler is used.
    /// </summary>
    public SettingsRedirectionsViewModel(IUciRedirectService uciRedirectService = null, IScheduler scheduler = null)
    {
        _uciRedirectService = uciRedirectService ?? Locator.Current.GetService<IUciRedirectService>();

        Anchor = new AnchorViewModel(LocalizationResource.CommonRedirectionPlural, ImageManager.GetIconUri("redirect.svg"));

        // On activation
        this.WhenActivated((CompositeDisposable disposable) =>
        {
            // Unsaved edits in the visible rows are discarded each time the section activates;
            // rows hidden by the filter keep theirs.
            foreach (SettingsRedirectSettingViewModel uciRedirectSettingViewModel in UciRedirectSettingViewModels)
            {
                uciRedirectSettingViewModel.ResetRedirectSetting();
            }
        });

        // WhenValueChanged also emits the current value on subscription, so the filter applies
        // from the start, and each later type change builds a new predicate that Filter
        // re-evaluates against every row.
        IObservable<Func<SettingsRedirectSettingViewModel, bool>> redirectTypeFilter = this
                                                                                       .WhenValueChanged(x => x.SelectedRedirectType)
                                                                                       .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                                                       .Select(FilterRedirectSettings);

        // Rows are created and disposed as the service list changes; DisposeMany, ahead of the
        // filter, disposes rows removed from the source and not those the filter hides.
        _uciRedirectSettingViewModelsSubscribe = _uciRedirectService
                                                 .Connect()
                                                 .Transform(uciRedirectSetting => new SettingsRedirectSettingViewModel(uciRedirectSetting))
                                                 .DisposeMany()
                                                 .Filter(redirectTypeFilter)
                                                 .Bind(out _uciRedirectSettingViewModels)
                                                 .Subscribe();
    }

    public override bool IsChanged()
    {
        // Only rows that pass the current filter are checked.
        return UciRedirectSettingViewModels.Select(x => x.IsChanged()).Any(isChanged => isChanged);
    }

    protected override async Task DoAfterSave()
    {
        // Iterating the filtered collection means edits in hidden rows are not saved; the rows are
        // saved one at a time, and an exception stops the saves that follow.
        foreach (SettingsRedirectSettingViewModel uciRedirectSettingViewModel in _uciRedirectSettingViewModels)
        {
            if (!uciRedirectSettingViewModel.IsChanged())
            {
                continue;
            }

            var setting = uciRedirectSettingViewModel.GetUciRedirectSetting();
            var destination = uciRedirectSettingViewModel.Destination;
            var destinationType = uciRedirectSettingViewModel.DestinationType;
            var destinationMailbox = uciRedirectSettingViewModel.DestinationMailbox;
            var destinationPhoneNumber = uciRedirectSettingViewModel.DestinationPhoneNumber;
            var timeout = uciRedirectSettingViewModel.Timeout;
            var isEnabled = uciRedirectSettingViewModel.IsEnabled;

            // Both the mailbox and the phone number are sent whatever the type, alongside the
            // derived destination and the unmodified source setting.
            await _uciRedirectService.SetRedirectSettingAsync(setting, destination, destinationType, destinationPhoneNumber, destinationMailbox, timeout, isEnabled);
        }
    }

    #region Helpers

    private Func<SettingsRedirectSettingViewModel, bool> FilterRedirectSettings(UciRedirectSettingType redirectSettingType)
    {
        // The returned predicate captures the selected type, so selecting a type keeps only the
        // rows whose UciRedirectType equals it.
        return uciRedirectSettingViewModel => uciRedirectSettingViewModel.UciRedirectType == redirectSettingType;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Ending the subscription also releases the rows, because DisposeMany disposes the
                // items it still holds.
                _uciRedirectSettingViewModelsSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
