/*
 * Shows one tab of call-list entries for a queue, either received or missed calls. The constructor
 * binds the call-list service's change stream into a read-only collection on the scheduler, then
 * asks that service to load entries filtered by folder, a one-week window and a group keyed by the
 * queue id. Commands dial a number, open a dialog to edit an entry's comment, and flip an entry's
 * called-back flag, which asks for confirmation only when unmarking. Dispose releases the binding,
 * the three commands and the call-list service.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DynamicData;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Widgets.CallList.Dialogs;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

public class QueueCallsListTabViewModel : QueueCallsTabViewModel
{
    private readonly ICallListService _callListService;
    private readonly IUciCallListService _uciCallListService;
    private readonly IPhoneService _phoneService;
    private readonly IDialogService _dialogService;
    private bool _disposed;
    private readonly IDisposable _callListEntriesSubscribe;
    private readonly CallFolder _callFolder;
    private readonly ReadOnlyObservableCollection<Domain.Models.Uci.Lists.UciCallListEntry> _callListEntries;

    /// <summary>
    /// The title is the folder value turned into text by the TypeDescriptor converter for its type,
    /// so a converter attached to CallFolder decides the label.
    /// </summary>
    public override string Title => TypeDescriptor.GetConverter(_callFolder).ConvertToString(_callFolder);
    public ReadOnlyObservableCollection<Domain.Models.Uci.Lists.UciCallListEntry> CallListEntries => _callListEntries;
    public ReactiveCommand<string, Unit> PlaceCallCommand { get; }
    public ReactiveCommand<Domain.Models.Uci.Lists.UciCallListEntry, Unit> EditCommentCommand { get; }
    public ReactiveCommand<Domain.Models.Uci.Lists.UciCallListEntry, Unit> ToggleCalledBackCommand { get; }

    /// <summary>
    /// Initializes the QueueCallsListTabViewModel
    /// </summary>
    /// <param name="callListService">The ICallListService to use. If not specified it is resolved at runtime.</param>
    /// <param name="uciCallListService">The IUciCallListService to use. If not specified it is resolved at runtime.</param>
    /// <param name="phoneService">The IPhoneService to use. If not specified it is resolved at runtime.</param>
    /// <param name="dialogService">The IDialogService to use. If not specified it is resolved at runtime.</param>
    /// <param name="scheduler">The Scheduler to use. If not specified RxApp.MainThreadScheduler is used.</param>
    public QueueCallsListTabViewModel(int queueAccountId, CallFolder callFolder, ICallListService? callListService = null, IUciCallListService? uciCallListService = null, IPhoneService? phoneService = null, IDialogService? dialogService = null, IScheduler? scheduler = null)
    {
        _callFolder = callFolder;
        _callListService = callListService ?? Locator.Current.GetService<ICallListService>();
        _uciCallListService = uciCallListService ?? Locator.Current.GetService<IUciCallListService>();
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();

        // The binding is set up before the load request below, so the changes that load produces
        // pass through this pipeline. ObserveOn moves the collection updates onto the scheduler
        // before they are bound.
        _callListEntriesSubscribe = _callListService.Connect().ObserveOn(scheduler ?? RxApp.MainThreadScheduler).Bind(out _callListEntries).Subscribe();

        LoadCallList(queueAccountId, callFolder);

        PlaceCallCommand = ReactiveCommand.Create<string>(PlaceCall);
        EditCommentCommand = ReactiveCommand.Create<Domain.Models.Uci.Lists.UciCallListEntry>(EditComment);
        ToggleCalledBackCommand = ReactiveCommand.Create<Domain.Models.Uci.Lists.UciCallListEntry>(ToggleCalledBack);
    }

    private void LoadCallList(int queueId, CallFolder callFolder)
    {
        // The queue id becomes the group filter's text, so queue 42 gives "42". The second string
        // is empty and the flag is false.
        var callListFilter = new CallListFilter(callFolder, TimeFilter.Week, new GroupFilter(queueId.ToString(), string.Empty, false));
        _callListService.Load(callListFilter, true);
    }

    private void PlaceCall(string phoneNumber)
    {
        // A tracking event with source "iQueue" is recorded before the call is placed.
        TrackingUtils.TrackEvent(TrackedEvent.InitiatePhoneCallFromList, "Source", "iQueue");
        _phoneService.PlaceCallWithPhone(phoneNumber, phoneNumberSource: Domain.Models.Phone.PhoneNumberSource.CallList);
    }

    /// <summary>
    /// Opens the comment editor seeded with the entry's id and current comment. This method does
    /// nothing with the dialog's result.
    /// </summary>
    private void EditComment(Domain.Models.Uci.Lists.UciCallListEntry? uciCallListEntry)
    {
        var callEntryId = uciCallListEntry.Id;
        var comment = uciCallListEntry.Comment;
        var editCallListEntryComment = new EditCallListEntryCommentViewModel(callEntryId, comment);
        _dialogService.OpenDialog(editCallListEntryComment);
    }

    /// <summary>
    /// Marking an entry as called back happens at once. Unmarking needs the Primary (Yes) result,
    /// and any other result leaves the entry unchanged. For example, an entry with CalledBack true
    /// and the answer No returns without a service call. An entry with CalledBack false sends true
    /// with no dialog.
    /// </summary>
    private void ToggleCalledBack(Domain.Models.Uci.Lists.UciCallListEntry? uciCallListEntry)
    {
        var calledBack = uciCallListEntry.CalledBack;
        var callEntryId = uciCallListEntry.Id;

        if (calledBack)
        {
            var result = _dialogService.OpenDialog(new MessageViewModel(Localization.LocalizationResource.CallListEntryUnmarkMessage, string.Empty, Localization.LocalizationResource.CommonYes, Localization.LocalizationResource.CommonNo));

            if (result != UI.Models.Dialogs.DialogResult.Primary)
            {
                return;
            }
        }

        // The returned task is not awaited, so the command completes without waiting for the
        // service.
        _uciCallListService.ToggleCalledBackAsync(callEntryId, !calledBack);
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _callListEntriesSubscribe?.Dispose();
                PlaceCallCommand?.Dispose();
                EditCommentCommand?.Dispose();
                ToggleCalledBackCommand?.Dispose();
                // The call-list service is disposed together with this tab, even when the caller
                // passed it in.
                _callListService?.Dispose();
            }
            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
