/*
 * Drives one file transfer entry in a peer-to-peer chat. On construction, an incoming transfer is
 * either received at once or announced with a toast. It is received at once when it is an image
 * and automatic acceptance of images is on. Outgoing transfers do neither. Progress updates are
 * moved onto the UI scheduler and exposed through Progress, and status updates decide whether the
 * receive and reject commands can run. Both commands hand the session and transfer details to the
 * chat service, and Dispose releases the progress subscription and the commands.
 */
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Services.Chat;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Toasts;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.Utils;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

public class ChatFileTransferViewModel : DisposableReactiveObject
{
    private readonly IChatService _chatService;
    private readonly IToastService _toastService;
    private readonly IWorkspaceService _workspaceService;
    private bool _disposed;
    private readonly IDisposable _progressSubscribe;
    private readonly Peer2PeerChatSession _chatSession;
    private readonly FileTransferDetails _fileTransferDetails;

    [ObservableAsProperty] public double Progress { get; } = 0;

    [ObservableAsProperty] public bool CanInteract { get; } = false;

    public string FileName => _fileTransferDetails.LocalFileFullPath;
    public ReactiveCommand<Unit, Unit> CommandReceiveFile { get; }
    public ReactiveCommand<Unit, Unit> CommandRejectFile { get; }

    /// <summary>
    /// Services left null are resolved from the Splat locator. The scheduler defaults to the UI
    /// thread scheduler and can be replaced, for example by a test scheduler.
    /// </summary>
    public ChatFileTransferViewModel(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails, IChatService? chatService = null, IToastService? toastService = null, IWorkspaceService? workspaceService = null, IScheduler? scheduler = null)
    {
        _chatSession = chatSession;
        _fileTransferDetails = fileTransferDetails;
        _chatService = chatService ?? Locator.Current.GetService<IChatService>();
        _toastService = toastService ?? Locator.Current.GetService<IToastService>();
        _workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();

        // AutoAcceptImageFile may already start receiving, and only when it declines does the
        // toast go out.
        if (!fileTransferDetails.Outgoing && !AutoAcceptImageFile(fileTransferDetails.LocalFileFullPath))
        {
            SendToastNotification();
        }

        // The returned subscription is kept so Dispose can stop the progress updates.
        _progressSubscribe = fileTransferDetails.HasProgressChanged
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.Progress);

        // Both commands run only for incoming transfers whose latest status is not Finished; an
        // outgoing transfer yields false for every status.
        var canInteract = fileTransferDetails.HasStatusChanged
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Select(status => status != FileTransferStatus.Finished && !_fileTransferDetails.Outgoing);

        CommandReceiveFile = ReactiveCommand.Create(ReceiveFile, canInteract);
        CommandRejectFile = ReactiveCommand.Create(RejectFile, canInteract);
    }

    /// <summary>
    /// Returns true only when the setting is on and the path names an image, and in that case
    /// starts receiving before returning.
    /// </summary>
    private bool AutoAcceptImageFile(string filePath)
    {
        if (!SettingsManager.Settings.AcceptIncomingImagesAutomatically)
        {
            return false;
        }

        if (!filePath.IsImageFilename())
        {
            return false;
        }

        ReceiveFile();
        return true;
    }

    private void SendToastNotification()
    {
        // The toast is skipped only when the application is active and the chat workspace is
        // selected; if either is false, the toast is sent.
        bool isApplicationActivated = NativeUtils.IsApplicationActivated();
        bool isChatTabSelected = _workspaceService.IsDefaultWorkspaceSelected(DefaultWorkspace.Chat);
        if (isApplicationActivated && isChatTabSelected)
        {
            return;
        }

        Dictionary<string, string> context = new()
        {
            { "name", _chatSession.PeerName },
            { "jabberId", _chatSession.PeerJabberId },
            { "messageText", LocalizationResource.ChatFileTransferNotificationToast },
            { "withInput", bool.FalseString }
        };
        _toastService.TriggerToastNotification(ToastType.ChatMessage, context);
    }

    private void ReceiveFile()
    {
        // The target folder is read from the settings each time this runs.
        _chatService.ReceiveFile(_chatSession, _fileTransferDetails, SettingsManager.Settings.ReceivedFilesFolder);
    }

    private void RejectFile()
    {
        _chatService.RejectFile(_chatSession, _fileTransferDetails);
    }

    protected override void Dispose(bool disposing)
    {
        // The flag keeps a second Dispose from disposing the subscription and commands again.
        if (!_disposed)
        {
            if (disposing)
            {
                _progressSubscribe?.Dispose();
                CommandReceiveFile?.Dispose();
                CommandRejectFile?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
