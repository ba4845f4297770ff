/*
 * Runs voicemail requests for listing, deleting, moving and fetching audio files through Task.Run.
 * Exceptions are logged and swallowed, so on failure callers get an empty list, null, or nothing
 * happens. Server pushes for new, deleted and moved entries become UciVoicemailListChangedEvent
 * instances passed to EventService. On connect, the mailbox list is loaded if the "voicemail"
 * permission is granted and stored under a lock; MailboxInfos hands out copies of it.
 * GetVoiceMailFolderAsync pages through one day's inbox and private entries with
 * GetVoiceMailListAsync to find the folder of a single id.
 */
using System;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using java.util;
using Splat;
using VoicemailListEntryProperties = de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties;

namespace CYTEREN.Domain.Services.Uci
{
    /// <summary>
    ///     Service, that lists, moves and deletes voicemail entries and provides the mailboxes.
    /// </summary>
    public class UciVoicemailListService : UciService<UciVoicemailListEvents, UciVoicemailListRequests>,
        IUciVoicemailListService, IEventReceiver, UciVoicemailListEvents
    {
        /// <summary>
        /// Returns a new list so callers never share _mailboxes, though the UciMailbox elements
        /// themselves are shared.
        /// </summary>
        public List<UciMailbox> MailboxInfos
        {
            get
            {
                lock (_lock)
                {
                    return new List<UciMailbox>(_mailboxes);
                }
            }
        }

        private readonly IPhoneNumberConverterService _phoneNumberConverter;
        /// <summary>
        /// Only ever replaced whole, never changed in place, so copying it under _lock is
        /// consistent. It stays empty until a connect loads mailboxes.
        /// </summary>
        private List<UciMailbox> _mailboxes = new List<UciMailbox>();
        private readonly object _lock = new object();

        public UciVoicemailListService(IUciConnectionService? uciConnectionService = default,
            IEventService? eventService = default, IPhoneNumberConverterService? phoneNumberConverter = default,
            string? agentName = default) : base(uciConnectionService, eventService, agentName)
        {
            // Falls back to the Splat locator. The null-forgiving operator hides a missing
            // registration, leaving the field null.
            _phoneNumberConverter = phoneNumberConverter ?? Locator.Current.GetService<IPhoneNumberConverterService>()!;
        }

        public async Task<List<UciVoiceListEntry>?> GetVoiceMailListAsync(
            DateTime endDate, DateTime startDate, string mailboxFilter, UciVoiceFolder folder,
            UciVoicemailListEntryProperties orderBy, UciOrderDirection uciOrderDirection, int startOffset,
            int requestCount)
        {
            // Never reassigned, so the method returns an empty list rather than null when there is
            // no connection, no data or an error.
            var result = new List<UciVoiceListEntry>();

            await Task.Run(() =>
            {
                try
                {
                    if (Requests is not null)
                    {
                        // Both dates are converted before the request. The end date comes first,
                        // matching the parameter order of getVoicemailList.
                        var endJavaDate = endDate.ConvertUciTimestampWithAdjustment();
                        var startJavaDate = startDate.ConvertUciTimestampWithAdjustment();
                        var uciScriptVoicemailListEntryFolder = folder.ConvertVoicemailFolder();
                        var uciScriptVoicemailListEntryProperties = orderBy.ConvertOrderByProperty();
                        var uciScriptOrderDirection = uciOrderDirection.ConvertOrderDirection();

                        Logger.Trace("");

                        var voiceMailListEntries = Requests.getVoicemailList(
                            endJavaDate, startJavaDate, mailboxFilter, uciScriptVoicemailListEntryFolder,
                            uciScriptVoicemailListEntryProperties, uciScriptOrderDirection, startOffset,
                            requestCount)?.getEntries();

                        // If an exception is thrown partway through this loop, entries already
                        // added are still returned.
                        if (voiceMailListEntries is not null && voiceMailListEntries.size() != 0)
                        {
                            for (var i = 0; i < voiceMailListEntries.size(); i++)
                            {
                                var voiceMailListEntry = (VoicemailListEntry) voiceMailListEntries.get(i);

                                // Null entries are skipped rather than converted.
                                if (voiceMailListEntry is not null)
                                {
                                    var voiceMailEntry = new UciVoiceListEntry(voiceMailListEntry,
                                        _phoneNumberConverter);

                                    result.Add(voiceMailEntry!);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });

            return result;
        }

        public async Task DeleteVoiceMailListEntryAsync(string voiceMailId)
        {
            await Task.Run(() =>
            {
                try
                {
                    // Logs an empty string when the id is null, although the null id is still
                    // sent.
                    Logger.Trace(voiceMailId ?? "");
                    Requests?.deleteVoicemailListEntry(voiceMailId);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        public async Task DeleteVoiceMailEntriesAsync(List<string>? voiceMailIds)
        {
            await Task.Run(() =>
            {
                try
                {
                    if (Requests is null)
                    {
                        return;
                    }

                    if (voiceMailIds is null)
                    {
                        return;
                    }

                    // An empty conversion result skips the request entirely.
                    var javaList = UciUtils.ConvertToJavaLinkedList(voiceMailIds);

                    if (javaList.size() == 0)
                    {
                        return;
                    }

                    Logger.Trace($"{voiceMailIds}");
                    Requests.deleteVoicemailListEntries(javaList);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        public async Task MoveVoiceMailListEntryAsync(string voiceMailId, UciVoiceFolder voiceMailFolder)
        {
            await Task.Run(() =>
            {
                try
                {
                    Logger.Trace($"{voiceMailId} -> {voiceMailFolder}");
                    // The folder is converted to the server's folder type before the request.
                    Requests?.moveVoicemailListEntry(voiceMailId, voiceMailFolder.ConvertVoicemailFolder());
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        public async Task MoveVoiceMailListEntriesAsync(List<string>? voiceMailIds, UciVoiceFolder voiceMailFolder)
        {
            await Task.Run(() =>
            {
                try
                {
                    if (Requests is null)
                    {
                        return;
                    }

                    if (voiceMailIds is null)
                    {
                        return;
                    }

                    var javaList = UciUtils.ConvertToJavaLinkedList(voiceMailIds);

                    if (javaList.size() == 0)
                    {
                        return;
                    }

                    Logger.Trace($"{voiceMailIds} -> {voiceMailFolder}");
                    Requests.moveVoicemailListEntries(javaList, voiceMailFolder.ConvertVoicemailFolder());
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        public async Task<string> GetVoiceMailFileAsync(string voiceMailId)
        {
            var localFilePath = string.Empty;

            await Task.Run(() =>
            {
                try
                {
                    // The path stays empty when Requests is null, but becomes null when the server
                    // returns no file.
                    var file = Requests?.getVoicemailFile(voiceMailId);
                    localFilePath = file?.getPath();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });

            return localFilePath!;
        }

        public async Task<FileStream?> GetVoiceMailFileStreamAsync(string voiceMailId)
        {
            var path = await GetVoiceMailFileAsync(voiceMailId);

            try
            {
                // FileMode.Open throws on an empty, null or missing path; that failure is logged
                // and returns null. The caller owns the returned stream and must dispose it.
                return new FileStream(path, FileMode.Open);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public async Task<UciVoiceFolder?> GetVoiceMailFolderAsync(string voiceMailId, DateTime timestamp)
        {
            UciVoiceFolder? uciVoiceFolder = default;

            // The search window is the calendar day of the timestamp. For example, 14:30 on a
            // given day searches from midnight of that day to midnight of the next.
            var endDate = timestamp.Date.AddDays(1);
            var startDate = timestamp.Date;
            var startOffset = 0;
            // Each loop pass requests up to 15 private and 15 inbox entries, both at the same
            // offset.
            const int requestCount = 15;

            var cancellationTokenSource = new CancellationTokenSource();

            try
            {
                // The five-second limit is checked only between pages, so a slow request in
                // progress is not interrupted.
                cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(5));

                while (true)
                {
                    if (cancellationTokenSource.IsCancellationRequested)
                    {
                        // TaskCanceledException derives from OperationCanceledException, so it is
                        // caught below and the method returns null.
                        throw new TaskCanceledException();
                    }
                    
                    var uciPrivateVoiceMailListEntries = await GetVoiceMailListAsync(
                        endDate, startDate, string.Empty,
                        UciVoiceFolder.VoicemailPrivate, UciVoicemailListEntryProperties.VoicemailId,
                        UciOrderDirection.OrderAscending, startOffset, requestCount);

                    var uciVoiceMailListEntries = await GetVoiceMailListAsync(
                        endDate, startDate, string.Empty,
                        UciVoiceFolder.VoicemailInbox, UciVoicemailListEntryProperties.VoicemailId,
                        UciOrderDirection.OrderAscending, startOffset, requestCount);

                    // Both lists are non-null because GetVoiceMailListAsync never returns null.
                    uciVoiceMailListEntries!.AddRange(uciPrivateVoiceMailListEntries!);

                    // The loop stops when both folders are empty at this offset. For example, with
                    // 20 inbox and 3 private entries, offsets 0 and 15 return data and offset 30
                    // ends the loop with no match.
                    if (!uciVoiceMailListEntries!.Any())
                    {
                        break;
                    }

                    foreach (var voiceMailEntry in uciVoiceMailListEntries!)
                    {
                        if (voiceMailEntry.Id != voiceMailId)
                        {
                            continue;
                        }

                        uciVoiceFolder = voiceMailEntry.UciVoiceFolder;
                        // This break leaves only the foreach; the null check below exits the while
                        // loop.
                        break;
                    }

                    if (uciVoiceFolder is not null)
                    {
                        break;
                    }

                    // Both folders advance by the same page size, even when one has run out of
                    // entries.
                    startOffset += requestCount;
                }
            }
            catch (OperationCanceledException)
            {
                Logger.Info("Task cancelled: timed out");
            }
            finally
            {
                cancellationTokenSource.Dispose();
            }

            return uciVoiceFolder;
        }

        public void newVoicemailListEntry(VoicemailListEntry entry)
        {
            var uciVoiceListEntry = new UciVoiceListEntry(entry, _phoneNumberConverter);

            // Each push is wrapped in an event with only the matching property set.
            EventService?.Enqueue(new UciVoicemailListChangedEvent {NewEntry = uciVoiceListEntry});
        }

        public void deletedVoicemailListEntries(List entries)
        {
            EventService?.Enqueue(new UciVoicemailListChangedEvent {DeletedEntryIds = entries.ConvertToStringList()});
        }

        public void movedVoicemailListEntries(List entries)
        {
            var uciVoiceListEntries = new List<UciVoiceListEntry>();

            for (var i = 0; i < entries.size(); i++)
            {
                // Each item is cast to VoicemailListEntryMovedData and its entry unwrapped; an
                // item of another type would throw.
                var entry = ((VoicemailListEntryMovedData) entries.get(i)).getVoicemailListEntry();

                uciVoiceListEntries.Add(new UciVoiceListEntry(entry, _phoneNumberConverter));
            }

            EventService?.Enqueue(new UciVoicemailListChangedEvent {MovedEntries = uciVoiceListEntries});
        }

        protected override void OnConnect()
        {
            base.OnConnect();
            // Loads mailboxes synchronously inside the connect handler.
            CacheMailboxSettings();
        }

        private void CacheMailboxSettings()
        {
            if (!IsPermissionGranted("voicemail"))
            {
                return;
            }

            if (Requests is null)
            {
                return;
            }

            try
            {
                Logger.Trace("Get mailbox settings");
                var mailboxInfos = new List<UciMailbox>();
                var mailboxes = Requests.getMailboxes();

                if (mailboxes is null)
                {
                    // A null result, like an exception, leaves the previously cached mailboxes in
                    // place.
                    return;
                }

                for (var i = 0; i < mailboxes.size(); i++)
                {
                    // Items that are not Mailbox instances are skipped.
                    if (mailboxes.get(i) is not Mailbox mailbox)
                    {
                        continue;
                    }

                    var mailboxInfo = new UciMailbox(mailbox.getId(), mailbox.getName());
                    mailboxInfos.Add(mailboxInfo);

                    Logger.Info("Mailbox: ID: {0}, name: {1}", mailboxInfo.MailboxId, mailboxInfo.MailboxName);
                }

                lock (_lock)
                {
                    // The whole list is swapped under the lock, so readers see either the old list
                    // or the new one.
                    _mailboxes = mailboxInfos;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
