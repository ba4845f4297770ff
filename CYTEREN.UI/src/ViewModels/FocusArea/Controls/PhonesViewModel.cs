/*
 * Keeps a list of the user's phone IDs in friendly form, read from the UCI phone service. It turns
 * the selection of one of them into a primary-phone change. A selected value is mapped back to a
 * raw ID and set as primary through the service, on the task pool scheduler by default. The focus
 * area's phone popup is then closed. Both subscriptions are released on dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Utils;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls;

public class PhonesViewModel : DisposableReactiveObject
{
    private readonly IUciPhoneService _uciPhoneService;
    private bool _disposed;

    private readonly IDisposable? _phoneIdsSubscribe;
    private readonly IDisposable? _setPrimaryPhoneIdSubscribe;

    private readonly FocusAreaViewModel? _focusAreaViewModel;

    private readonly ReadOnlyObservableCollection<string>? _phoneIds;

    [Reactive]
    public string? SelectedFriendlyPhoneId { get; set; }

    public ReadOnlyObservableCollection<string>? PhoneIds => _phoneIds;

    public PhonesViewModel(
        FocusAreaViewModel? focusAreaViewModel,
        IUciPhoneService? uciPhoneService = null,
        IScheduler? scheduler = null)
    {
        _uciPhoneService = uciPhoneService ?? Locator.Current.GetService<IUciPhoneService>()!;
        _focusAreaViewModel = focusAreaViewModel;

        // Each ID is translated using OwnSoftPhoneId as read when that item is transformed. There
        // is no ObserveOn before Bind, so _phoneIds changes on the thread the service notifies on.
        _phoneIdsSubscribe = _uciPhoneService

            // Connect to own phones
            .ConnectPhoneIds()

            // Translate to friendly UCC phone IDs
            .Transform(phoneId => PhoneUtils.GetFriendlyPhoneId(phoneId, _uciPhoneService.OwnSoftPhoneId))

            // Populate list
            .Bind(out _phoneIds)

            // Subscribe
            .Subscribe();

        // WhereNotNull drops the initial null and any cleared selection, so only real choices
        // reach SetPrimaryPhoneIdAsync.
        _setPrimaryPhoneIdSubscribe = this

            // Observe for SelectedFriendlyPhoneId changes
            .WhenAnyValue(x => x.SelectedFriendlyPhoneId)
            .WhereNotNull()

            // Observe on correct scheduler
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)

            // Update primary phone
            .Subscribe(SetPrimaryPhoneIdAsync);
    }

    /// <summary>
    /// Runs on the scheduler chosen in the constructor, not on the caller's thread.
    /// </summary>
    private void SetPrimaryPhoneIdAsync(string friendlyPhoneId)
    {
        string? phoneId = PhoneUtils.GetPhoneId(friendlyPhoneId);
        // If the friendly ID cannot be mapped back, nothing is tracked, set or closed, and the
        // popup stays open.
        if (string.IsNullOrEmpty(phoneId))
        {
            return;
        }

        TrackingUtils.TrackEvent(TrackedEvent.ButtonClicked, "Action", "SetPrimaryPhone");
        _uciPhoneService.SetPrimaryPhoneIdAsync(phoneId).Await();

        // The popup is closed only after the service call returns. This is skipped when no focus
        // area view model was given.
        _focusAreaViewModel?.ClosePhoneIdsPopup();
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            // Both subscriptions are nullable fields, so the null-conditional calls cover either
            // one being unset.
            if (disposing)
            {
                _phoneIdsSubscribe?.Dispose();
                _setPrimaryPhoneIdSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
