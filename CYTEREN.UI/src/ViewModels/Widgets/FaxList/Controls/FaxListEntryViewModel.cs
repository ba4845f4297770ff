/*
 * Represents one row of the fax list and turns user actions into calls on the fax services. The
 * proxy supplies the number, folder, state and file path. The state icon follows the proxy's
 * folder and failure flag, while the state text is fixed when the row is built. Showing a fax
 * fetches and caches its file path, opens it and feeds the result into the move command. Deleting
 * uses the queue service for queued faxes and the list service for all others.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Utils;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Widgets.FaxList.Controls;

public class FaxListEntryViewModel : ListEntryViewModel
{
    private readonly IFaxQueueService _faxQueueService;
    private readonly IFaxListService _faxListService;
    private readonly IUciFaxListService _uciFaxListService;
    private readonly NLog.Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

    private bool _disposed;

    private readonly IDisposable _faxStateIconSubscribe;
    private readonly IDisposable _showFaxMoveSubscribe;

    protected override string PhoneNumber => FaxListEntryProxy.PhoneNumber;

    [ObservableAsProperty]
    public ImageSource FaxStateIcon { get; }

    public FaxListEntryProxy FaxListEntryProxy { get; private set; }

    public string FaxStateText { get; }

    public ReactiveCommand<Unit, FaxFolder?> ShowFaxCommand { get; }

    public ReactiveCommand<Unit, Unit> SendCallMemoAsEmailCommand { get; }

    public ReactiveCommand<FaxFolder?, Unit> MoveFaxCommand { get; }

    public ReactiveCommand<Unit, Unit> DeleteFaxEntryCommand { get; }

    public FaxListEntryViewModel(
        FaxListEntryProxy faxListEntryProxy,
        IFaxListService? faxListService = null,
        IFaxQueueService? faxQueueService = null,
        IUciFaxListService? uciFaxListService = null,
        IScheduler? scheduler = null)
        : base(faxListEntryProxy.JabberId)
    {
        FaxListEntryProxy = faxListEntryProxy;
        FaxStateText = FaxListUtils.GetFaxStateText(
            faxListEntryProxy.UciFaxFolder,
            faxListEntryProxy.IsFailed);

        _faxListService = faxListService ?? Locator.Current.GetService<IFaxListService>()!;
        _faxQueueService = faxQueueService ?? Locator.Current.GetService<IFaxQueueService>()!;
        _uciFaxListService = uciFaxListService ?? Locator.Current.GetService<IUciFaxListService>()!;

        // Recomputes the icon URI whenever the proxy's folder or failure flag changes and delivers
        // it on the task pool unless a scheduler is given. ToPropertyEx backs FaxStateIcon with
        // the result.
        _faxStateIconSubscribe = this
            .WhenAnyValue(
                x => x.FaxListEntryProxy.UciFaxFolder,
                x => x.FaxListEntryProxy.IsFailed,
                FaxListUtils.GetFaxStateIconUri)
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .ToPropertyEx(this, x => x.FaxStateIcon);

        // Observable.Return reads the folder only once, so the move command stays enabled or
        // disabled by the folder the entry had at construction. It is enabled for Recyclebin or
        // Inbox and disabled for any other folder, even if the folder changes later.
        var enableMoveToFaxInbox = Observable.Return(
            FaxListEntryProxy.UciFaxFolder
                is UciFaxFolder.Recyclebin or UciFaxFolder.Inbox);

        // Deleting is blocked while the fax is being sent and is enabled again as soon as the
        // proxy's state changes away from Sending.
        var enableDeleteFaxEntry = this
            .WhenAnyValue(
                x => x.FaxListEntryProxy.UciFaxState,
                x => x is not UciFaxState.Sending);

        ShowFaxCommand = ReactiveCommand.CreateFromTask(ShowFax);
        SendCallMemoAsEmailCommand = ReactiveCommand.Create(SendCallMemoAsEmail);
        MoveFaxCommand = ReactiveCommand.CreateFromTask<FaxFolder?>(MoveFax, enableMoveToFaxInbox);
        DeleteFaxEntryCommand = ReactiveCommand.CreateFromTask(DeleteFaxEntryAsync, enableDeleteFaxEntry);

        // Each value ShowFax returns is passed to MoveFaxCommand whenever that command can
        // execute. MoveFax maps both null and Inbox to the Inbox folder, so showing an entry that
        // sits in the Recyclebin moves it to the Inbox.
        _showFaxMoveSubscribe = ShowFaxCommand.InvokeCommand(MoveFaxCommand);
    }

    private async Task<FaxFolder?> ShowFax()
    {
        // The path is fetched from the service only once and then stored on the proxy, so later
        // calls reuse it.
        if (string.IsNullOrEmpty(FaxListEntryProxy.FaxFilePath))
        {
            FaxListEntryProxy.FaxFilePath = await _uciFaxListService.GetFaxFileAsync(FaxListEntryProxy.Id);
        }

        var uri = FaxListEntryProxy.FaxFilePath;

        // With no file and a state other than Received, the fax is not opened and Inbox is
        // returned. A Received fax with an empty path still goes on to TryOpenProcess.
        if (string.IsNullOrEmpty(uri) && FaxListEntryProxy.UciFaxState is not UciFaxState.Received)
        {
            return FaxFolder.Inbox;
        }

        // Failures to open are logged and swallowed, and null is returned, so the command does not
        // fault.
        try
        {
            ProcessUtils.TryOpenProcess(uri);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }

        return null;
    }

    private void SendCallMemoAsEmail()
    {
        var fromToNumber = FaxListEntryProxy.PhoneNumber;
        var time = FaxListEntryProxy.StartTime.ToString("f");
        var subject = string.Format(
            FaxListEntryProxy.IsIncomingFax
                ? LocalizationResource.FaxMemoEmailSubjectInbound
                : LocalizationResource.FaxMemoEmailSubjectOutbound,
            fromToNumber,
            time);

        // The email has no recipient and repeats the subject as its body.
        ProcessUtils.OpenEmail(string.Empty, subject, subject);
    }

    private async Task MoveFax(FaxFolder? faxFolder)
    {
        // Example: Sent maps to Sent and null or Inbox to Inbox; any folder not listed
        // falls through to Recyclebin.
        var targetFolder =
            faxFolder switch
            {
                null => UciFaxFolder.Inbox,
                FaxFolder.Inbox => UciFaxFolder.Inbox,
                FaxFolder.Outbox => UciFaxFolder.Outbox,
                FaxFolder.Sent => UciFaxFolder.Sent,
                FaxFolder.Queue => UciFaxFolder.Queue,
                _ => UciFaxFolder.Recyclebin
            };

        await _faxListService.MoveEntryAsync(FaxListEntryProxy.Id, targetFolder);
    }

    private async Task DeleteFaxEntryAsync()
    {
        // Queued faxes are removed through the queue service by a synchronous call. Entries in any
        // other folder are deleted through the list service.
        if (FaxListEntryProxy.UciFaxFolder is UciFaxFolder.Queue)
        {
            _faxQueueService.DeleteQueuedFax(FaxListEntryProxy.Id);
        }
        else
        {
            await _faxListService.DeleteEntryAsync(FaxListEntryProxy.Id);
        }
    }

    /// <inheritdoc cref="Dispose()" />
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _faxStateIconSubscribe?.Dispose();
                _showFaxMoveSubscribe?.Dispose();
                ShowFaxCommand?.Dispose();
                SendCallMemoAsEmailCommand?.Dispose();
                MoveFaxCommand?.Dispose();
                DeleteFaxEntryCommand?.Dispose();

                // The proxy is disposed together with the row, and the reference is then cleared.
                FaxListEntryProxy?.Dispose();
                FaxListEntryProxy = null!;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
