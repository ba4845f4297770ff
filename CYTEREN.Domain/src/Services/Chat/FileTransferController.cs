/*
 * Sends local files to a chat peer and queues incoming file offers until the user accepts or
 * rejects them, using the XMPP file transfer manager of one chat service. Initialize must run once
 * the chat service connection exists, because it registers this object as the listener whose
 * fileTransferRequest callback receives offers. Incoming offers wait in a concurrent dictionary
 * keyed by stream ID, which the callback, RejectFile, ReceiveFile and UnInitialize all share;
 * whichever caller removes an entry first is the one that replies to it. Both directions poll the
 * transfer every 250 ms on a background task and copy its status and progress into a
 * FileTransferDetails object listed on the chat session. When the transfer ends, the task posts a
 * chat message and takes the details off the session.
 */
using NLog;
using org.jivesoftware.smackx.filetransfer;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Localization;
using CYTEREN.Utils;
using System.Collections.Concurrent;
using IOFile = System.IO.File;

namespace CYTEREN.Domain.Services.Chat
{
    public class FileTransferController : FileTransferListener, IDisposable
    {
        private readonly Logger _logger;
        /// <summary>
        /// Replaced by Initialize and set to null by UnInitialize. A send task reads it when the
        /// task starts, so Initialize must have run before SendFile is called.
        /// </summary>
        private FileTransferManager _fileTransferManager;
        private readonly ChatService _chatService;
        /// <summary>
        /// Holds incoming offers keyed by stream ID. Entries are added in fileTransferRequest and
        /// leave through TryRemove in ReceiveFile, RejectFile and RejectPendingRequest, or through
        /// Clear in UnInitialize. Because TryRemove succeeds for only one caller, only that caller
        /// answers the request.
        /// </summary>
        private readonly ConcurrentDictionary<string, FileTransferRequest> _pendingFileTransferRequests = new();

        public FileTransferController(ChatService chatService, string agentName)
        {
            _logger = NLogConfigurator.GetLogger4CurrentClass(agentName);
            _chatService = chatService;
        }

        public void Dispose()
        {
            UnInitialize();
        }

        public void Initialize()
        {
            // Tearing down first means a repeated Initialize rejects leftover offers and detaches
            // the listener from the old manager, instead of leaving two managers that report to
            // this object.
            UnInitialize();
            _fileTransferManager = new FileTransferManager(_chatService.OpenFireConnection);
            _fileTransferManager.addFileTransferListener(this);
            FileTransferNegotiator.setServiceEnabled(_chatService.OpenFireConnection, true);
            FileTransferNegotiator.IBB_ONLY = true; //bytestreams is not supported by openfire...
        }

        /// <summary>
        /// Rejects each queued offer before clearing the dictionary, so the senders get an answer.
        /// The service is disabled only while a connection exists. The null-conditional call on the
        /// manager means this can run again after a teardown, for example from Dispose.
        /// </summary>
        public void UnInitialize()
        {
            foreach (var fileTransferRequest in _pendingFileTransferRequests.Values)
            {
                fileTransferRequest.reject();
            }
            _pendingFileTransferRequests.Clear();

            if (_chatService?.OpenFireConnection != null)
            {
                FileTransferNegotiator.setServiceEnabled(_chatService.OpenFireConnection, false);
            }
            _fileTransferManager?.removeFileTransferListener(this);
            _fileTransferManager = null;
        }

        /// <summary>
        /// Checks run in order: connection, then a destination with a resource, then that the local
        /// file exists. The first check that fails sets its status and returns without starting a
        /// transfer. On success the same details object is returned at once, and the background
        /// task keeps updating its status and progress.
        /// </summary>
        internal FileTransferDetails SendFile(Peer2PeerChatSession chatSession, string localFileFullPath)
        {
            var fileTransferDetails = new FileTransferDetails(localFileFullPath, true, string.Empty);

            if (_chatService?.OpenFireConnection == null)
            {
                fileTransferDetails.FileTransferStatus = FileTransferStatus.NotConnected;
                return fileTransferDetails;
            }

            fileTransferDetails.FullJabberId = FindFileTransferDestinationJid(chatSession);
            // File transfer needs a full JID with a resource, such as user@host/desk. When
            // FindFileTransferDestinationJid falls back to the bare peer JID, the send stops here.
            if (!fileTransferDetails.FullJabberId.JabberIdContainsResource())
            {
                fileTransferDetails.FileTransferStatus = FileTransferStatus.NoDestinationWithResource;
                return fileTransferDetails;
            }

            if (!IOFile.Exists(localFileFullPath))
            {
                _logger.Info("File not found. Ignore file transfer request.");
                fileTransferDetails.FileTransferStatus = FileTransferStatus.FileNotFound;
                return fileTransferDetails;
            }

            SendFile(chatSession, fileTransferDetails);
            return fileTransferDetails;
        }

        /// <summary>
        /// Picks a target in this order. First comes the JID the peer last wrote from, if that JID
        /// is still among the roster presences. Next comes the first presence flagged
        /// IsCyterenClient, then the first presence whose JID has a resource. The last fallback is
        /// the bare peer JID. Example: LastReceivedJabberId "a@h/desk" present in the presences
        /// returns "a@h/desk" even if another presence is flagged as a client.
        /// </summary>
        private string FindFileTransferDestinationJid(Peer2PeerChatSession chatSession)
        {
            var presences = _chatService.RosterController.GetPresencesForJabberId(chatSession.PeerJabberId);
            if (presences.Any(rosterPresence => rosterPresence.JabberId == chatSession.LastReceivedJabberId))
                return chatSession.LastReceivedJabberId;

            foreach (var rosterPresence in presences.Where(rosterPresence => rosterPresence.IsCyterenClient))
                return rosterPresence.JabberId;

            foreach (var rosterPresence in presences.Where(rosterPresence => rosterPresence.JabberId.JabberIdContainsResource()))
                return rosterPresence.JabberId;

            return chatSession.PeerJabberId;
        }

        /// <summary>
        /// Runs on the thread pool. The details are added to the session's outgoing list before
        /// anything else. The finally block removes them on success, failure or exception alike.
        /// </summary>
        private void SendFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails)
        {
            Task.Run(() =>
            {
                try
                {
                    chatSession.AddOutgoingFileTransfer(fileTransferDetails);

                    var fileInfo = new FileInfo(fileTransferDetails.LocalFileFullPath);
                    var fileSize = fileInfo.Length;

                    var file = new java.io.File(fileTransferDetails.LocalFileFullPath);
                    var fileTransfer = _fileTransferManager.createOutgoingFileTransfer(fileTransferDetails.FullJabberId);
                    _logger.Info($"{fileTransferDetails.LocalFileFullPath}, size {fileSize}");
                    // Once the send starts, the loop polls the transfer. Progress from the
                    // transfer is a fraction that is scaled to percent, so 0.42 becomes 42.
                    fileTransfer.sendFile(file, fileInfo.Name);

                    while (!fileTransfer.isDone())
                    {
                        fileTransferDetails.FileTransferStatus = GetFileTransferStatus(fileTransfer);
                        fileTransferDetails.Progress = fileTransfer.getProgress() * 100d;
                        Thread.Sleep(250);
                    }

                    _logger.Info($"File transfer done. Status: {fileTransfer.getStatus()}");
                    // Status is read once more after the loop, because the last poll may come
                    // before the final state.
                    fileTransferDetails.FileTransferStatus = GetFileTransferStatus(fileTransfer);

                    var uri = new Uri(fileTransferDetails.LocalFileFullPath);
                    var absoluteFileUrl = uri.AbsoluteUri;
                    var isImageFile = fileTransferDetails.LocalFileFullPath.IsImageFilename();

                    string messageFormat;
                    // A completed transfer uses "{0}", so the chat message is the file URI itself.
                    // Refused, cancelled and other outcomes wrap the URI in a localized text.
                    // Progress is forced to 100 on completion, because the last poll may have
                    // reported less.
                    switch (fileTransferDetails.FileTransferStatus)
                    {
                        case FileTransferStatus.Complete:
                            messageFormat = "{0}";
                            fileTransferDetails.Progress = 100;
                            break;
                        case FileTransferStatus.Refused:
                            messageFormat = LocalizationResource.ChatMessageFileTransferRefused;
                            break;
                        case FileTransferStatus.Cancelled:
                            messageFormat = LocalizationResource.ChatMessageFileTransferCancelled;
                            break;
                        default:
                            messageFormat = LocalizationResource.ChatMessageSentFileError;
                            break;
                    }
                    // The outcome is recorded in the session as a sent message with a fresh GUID
                    // as its ID.
                    chatSession.AddSentChatMessage(Guid.NewGuid().ToString(), string.Format(messageFormat, absoluteFileUrl), DateTime.Now);
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Could not send file.");
                    // When an exception occurs, no chat message is posted; only the Error status
                    // tells the caller what happened.
                    fileTransferDetails.FileTransferStatus = FileTransferStatus.Error;
                }
                finally
                {
                    chatSession.RemoveOutgoingFileTransfer(fileTransferDetails);
                }
            });
        }

        private static FileTransferStatus GetFileTransferStatus(FileTransfer fileTransfer)
        {
            // The cast relies on FileTransferStatus declaring its members in the same order as the
            // library's status enum, because the ordinal is used as the numeric value.
            var status = (FileTransferStatus)fileTransfer.getStatus().ordinal();
            // Check for refuse error code:
            // This is a workaround, because an exception is only thrown in destroy and cleanup when the other participant is available at time of receive file accepting
            if (status == FileTransferStatus.Error && fileTransfer.getException() is org.jivesoftware.smack.XMPPException e && e.getXMPPError()?.getCode() == 406)
                status = FileTransferStatus.Refused;
            return status;
        }

        /// <summary>
        /// Library listener callback. It returns at once and does the work on a task. The offer is
        /// stored as pending before the chat session is opened, so that a null session or an
        /// exception can still reject it through RejectPendingRequest.
        /// </summary>
        public void fileTransferRequest(FileTransferRequest fileTransferRequest)
        {
            Task.Run(async () =>
            {
                try
                {
                    var fileName = fileTransferRequest.getFileName();
                    _logger.Info($"fileTransferRequest {fileName}, {fileTransferRequest.getStreamID()}, {fileTransferRequest.getRequestor()}");
                    if (string.IsNullOrEmpty(fileName))
                    {
                        _logger.Warn("Reject file transfer request without file name.");
                        fileTransferRequest.reject();
                        return;
                    }

                    // When a stream ID is already present, TryAdd keeps the first request and
                    // ignores this one, but this request is still shown on the session below.
                    _pendingFileTransferRequests.TryAdd(fileTransferRequest.getStreamID(), fileTransferRequest);

                    var chatSession = await _chatService.OpenPeer2PeerChatSessionAsync(fileTransferRequest.getRequestor(), true, false, true);
                    if (chatSession == null)
                    {
                        RejectPendingRequest(fileTransferRequest);
                        return;
                    }

                    // The details carry the stream ID, which ReceiveFile and RejectFile later use
                    // to find this request in the dictionary.
                    chatSession.AddIncomingFileTransfer(new FileTransferDetails(fileName, false, fileTransferRequest.getStreamID()));
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Could not enqueue file transfer request");
                    RejectPendingRequest(fileTransferRequest);
                }
            });
        }

        /// <summary>
        /// Rejects only when this call removes the entry, so a request that was already accepted or
        /// rejected gets no second reply. Errors are logged and not rethrown, because catch blocks
        /// call this method.
        /// </summary>
        private void RejectPendingRequest(FileTransferRequest fileTransferRequest)
        {
            try
            {
                if (_pendingFileTransferRequests.TryRemove(fileTransferRequest.getStreamID(), out _))
                    fileTransferRequest.reject();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Could not reject file transfer request");
            }
        }

        /// <summary>
        /// Does nothing without a stream ID. If the request is no longer pending, the status stays
        /// unchanged. The finally block runs on that early return too, so the details still leave
        /// the session's incoming list.
        /// </summary>
        internal void RejectFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails)
        {
            if (string.IsNullOrEmpty(fileTransferDetails.StreamId))
                return;

            _logger.Info("RejectFile " + fileTransferDetails.StreamId);
            try
            {
                if (!_pendingFileTransferRequests.TryRemove(fileTransferDetails.StreamId, out var fileTransferRequest))
                    return;

                fileTransferRequest.reject();
                fileTransferDetails.FileTransferStatus = FileTransferStatus.Refused;
            }
            catch (Exception e)
            {
                _logger.Error(e, "Could not reject file transfer request");
            }
            finally
            {
                chatSession.RemoveIncomingFileTransfer(fileTransferDetails);
            }
        }

        /// <summary>
        /// Does the checks on the calling thread and starts the download in the background. A null
        /// session gives Error without touching any list. An empty folder gives FolderNotFound but
        /// leaves the request pending and the details listed, so the call can be repeated with a
        /// folder.
        /// </summary>
        internal FileTransferDetails ReceiveFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails, string destinationFolder)
        {
            if (chatSession == null)
            {
                fileTransferDetails.FileTransferStatus = FileTransferStatus.Error;
                return fileTransferDetails;
            }

            if (string.IsNullOrEmpty(destinationFolder))
            {
                _logger.Error("Download directory " + destinationFolder + " not provided. Reject file transfer request.");
                fileTransferDetails.FileTransferStatus = FileTransferStatus.FolderNotFound;
                return fileTransferDetails;
            }

            if (string.IsNullOrEmpty(fileTransferDetails.StreamId))
            {
                fileTransferDetails.FileTransferStatus = FileTransferStatus.StreamNotFound;
                chatSession.RemoveIncomingFileTransfer(fileTransferDetails);
                return fileTransferDetails;
            }

            _logger.Info("AcceptFile " + fileTransferDetails.StreamId);
            // From here on this call owns the request, so each later failure rejects it
            // explicitly, because nothing else can still find it.
            if (!_pendingFileTransferRequests.TryRemove(fileTransferDetails.StreamId, out var fileTransferRequest))
            {
                fileTransferDetails.FileTransferStatus = FileTransferStatus.StreamNotFound;
                chatSession.RemoveIncomingFileTransfer(fileTransferDetails);
                return fileTransferDetails;
            }

            // The folder is created first and then checked, so a failed creation shows up as
            // FolderNotFound.
            CommonUtils.TryCreateDirectoryIfNotExists(destinationFolder);
            if (!Directory.Exists(destinationFolder))
            {
                _logger.Error("Download directory " + destinationFolder + " does not exist. Reject file transfer request.");
                fileTransferRequest.reject();
                fileTransferDetails.FileTransferStatus = FileTransferStatus.FolderNotFound;
                chatSession.RemoveIncomingFileTransfer(fileTransferDetails);
                return fileTransferDetails;
            }

            // Path.GetFileName drops any directory part of the file name sent by the peer, so the
            // file can only be written inside the destination folder. "." and ".." are refused as
            // names.
            var originalFileName = Path.GetFileName(fileTransferRequest.getFileName());
            if (string.IsNullOrEmpty(originalFileName) || originalFileName == "." || originalFileName == "..")
            {
                _logger.Error("File name of transfer request is not valid. Reject file transfer request.");
                fileTransferRequest.reject();
                fileTransferDetails.FileTransferStatus = FileTransferStatus.Error;
                chatSession.RemoveIncomingFileTransfer(fileTransferDetails);
                return fileTransferDetails;
            }
            var baseName = Path.GetFileNameWithoutExtension(originalFileName);
            var extension = Path.GetExtension(originalFileName);

            var fileName = "";
            // Takes the first name that does not yet exist: report.pdf, then report-1.pdf,
            // report-2.pdf and so on up to report-999.pdf. If every candidate exists, the last one
            // tried stays in fileName.
            for (var num = 0; num < 1000; num++)
            {
                fileName = num == 0 ? Path.Combine(destinationFolder, originalFileName) : Path.Combine(destinationFolder, $"{baseName}-{num}{extension}");
                if (!IOFile.Exists(fileName))
                    break;
            }
            fileTransferDetails.LocalFileFullPath = fileName;
            ReceiveFile(chatSession, fileTransferDetails, fileTransferRequest);
            return fileTransferDetails;
        }

        /// <summary>
        /// Accepts the offer on a background task, creates the empty local file and starts
        /// receiving into it. The loop then polls the transfer until it is done or stalls.
        /// </summary>
        private void ReceiveFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails, FileTransferRequest fileTransferRequest)
        {
            Task.Run(() =>
            {
                _logger.Info("");
                double lastProgress = 0;
                try
                {
                    fileTransferDetails.FileTransferStatus = FileTransferStatus.Initial;
                    var fileTransfer = fileTransferRequest.accept();
                    var destinationJid = fileTransferRequest.getRequestor();

                    _logger.Trace("Create local file " + fileTransferDetails.LocalFileFullPath);
                    var javaFile = new java.io.File(fileTransferDetails.LocalFileFullPath);
                    javaFile.createNewFile();

                    var fileSize = fileTransfer.getFileSize();
                    _logger.Info($"Receive file {fileTransferDetails.LocalFileFullPath}, size {fileSize}");
                    fileTransfer.recieveFile(javaFile);

                    var pendingStep = TimeSpan.Zero; // Check whether the FileTransferRequest is in a "pending" state without a subsequent state change

                    while (!fileTransfer.isDone())
                    {
                        var progress = fileTransfer.getProgress();
                        fileTransferDetails.Progress = progress * 100d;
                        fileTransferDetails.FileTransferStatus = GetFileTransferStatus(fileTransfer);

                        // Stall detection. An unchanged progress value starts a timer on the first
                        // repeat. Once the difference reports 15 or more seconds, the transfer is
                        // cancelled. Any change in progress resets both the last value and the
                        // timer.
                        if (lastProgress.Equals(progress))
                        {
                            if (pendingStep == TimeSpan.Zero)
                            {
                                pendingStep = DateTime.Now.TimeOfDay;
                            }
                            else if ((DateTime.Now.TimeOfDay - pendingStep).Seconds >= 15)
                            {
                                _logger.Trace($"The file transfer is pending, but the time limit has expired, so the transfer will be canceled. Current state: {fileTransfer.getStatus()}");
                                fileTransfer.cancel();
                                break;
                            }
                        }
                        else
                        {
                            lastProgress = progress;
                            pendingStep = TimeSpan.Zero;
                        }

                        Thread.Sleep(250);
                    }

                    // Read after the loop, so a cancel caused by a stall is reported with the
                    // status the transfer has after cancel.
                    fileTransferDetails.FileTransferStatus = GetFileTransferStatus(fileTransfer);

                    _logger.Info($"Receiving file {fileTransferDetails.LocalFileFullPath} completed with state {fileTransferDetails.FileTransferStatus}");

                    string message;
                    // On completion, the message is a localized image or file text around the file
                    // URI, depending on the file name. Any other outcome reports an error with the
                    // requested file name. The message is posted as received from the requester,
                    // with the session's peer name and no delay flag.
                    if (fileTransferDetails.FileTransferStatus == FileTransferStatus.Complete)
                    {
                        var uri = new Uri(fileTransferDetails.LocalFileFullPath);
                        var absoluteFileUrl = uri.AbsoluteUri;
                        message = string.Format(fileTransferDetails.LocalFileFullPath.IsImageFilename() ? LocalizationResource.ChatMessageReceivedImage : LocalizationResource.ChatMessageReceivedFile, absoluteFileUrl);
                        fileTransferDetails.Progress = 100;
                    }
                    else
                    {
                        message = string.Format(LocalizationResource.ChatMessageReceivedFileError, fileTransferRequest.getFileName());
                    }
                    chatSession.AddReceivedChatMessage(destinationJid, Guid.NewGuid().ToString(), message, DateTime.Now, chatSession.PeerName, false);
                }
                catch (Exception e)
                {
                    // Exceptions are logged only, and no chat message is posted. The finally block
                    // still takes the details off the session.
                    _logger.Error(e, "Could not accept file transfer request.");
                }
                finally
                {
                    chatSession.RemoveIncomingFileTransfer(fileTransferDetails);
                }
            });
        }
    }
}
