/*
 * Builds a model of a voicemail or a recorded call from one of two server list entry types. Both
 * constructors pass each number through ConvertNumber, turn missing strings into empty ones and
 * read the duration as seconds. The voicemail constructor also fills the mailbox, group and chat
 * fields, while the monitor constructor leaves them at their initial empty values and marks the
 * entry as recorded. The folder lives in a BehaviorSubject that only the UciVoiceFolder setter
 * changes.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// One voicemail, or one recorded call of the monitor list. PhoneNumber is the caller.
/// FolderChanged gives the folder at once and then each time it changes.
/// </summary>
public class UciVoiceListEntry
{
    private readonly BehaviorSubject<UciVoiceFolder> _folder;

    public string Id { get; }
    /// <summary>
    /// These initial values are what a recorded call keeps, since the monitor constructor never
    /// sets mailbox, group or chat fields.
    /// </summary>
    public string MailboxId { get; } = string.Empty;
    public string MailboxName { get; } = string.Empty;
    public string PhoneNumber { get; }
    public string CalledNumber { get; }
    public string Name { get; set; }
    public string GroupId { get; } = string.Empty;
    public string GroupName { get; set; } = string.Empty;
    public bool IsGroupCall { get; }
    public DateTime Timestamp { get; }
    public DateTime StartTime => Timestamp;
    public TimeSpan Duration { get; }
    public string CdrId { get; }
    public string CallerJabberId { get; } = string.Empty;
    public string CallerAccountId { get; } = string.Empty;
    public bool IsRecordedCall { get; }

    public UciVoiceFolder UciVoiceFolder
    {
        get => _folder.Value;
        set
        {
            // Setting the current folder again is ignored, so subscribers see only real changes.
            if (_folder.Value != value)
            {
                _folder.OnNext(value);
            }
        }
    }

    public IObservable<UciVoiceFolder> FolderChanged => _folder.AsObservable();

    public UciVoiceListEntry(VoicemailListEntry voicemailListEntry, IPhoneNumberConverterService? phoneNumberConverter)
    {
        Id = voicemailListEntry.getId() ?? string.Empty;
        MailboxId = voicemailListEntry.getMailboxId() ?? string.Empty;
        MailboxName = voicemailListEntry.getMailboxName() ?? string.Empty;
        // The caller goes to PhoneNumber and the called party to CalledNumber; both take the same
        // conversion.
        PhoneNumber = ConvertNumber(voicemailListEntry.getCallerNumber(), phoneNumberConverter);
        CalledNumber = ConvertNumber(voicemailListEntry.getCalledNumber(), phoneNumberConverter);
        Name = voicemailListEntry.getCallDescription() ?? string.Empty;
        GroupId = voicemailListEntry.getGroupId() ?? string.Empty;
        IsGroupCall = voicemailListEntry.isGroupCall();
        Timestamp = voicemailListEntry.getStartTime().ConvertUciTimestamp();
        // The server gives whole seconds, for example 95 becomes 1 minute 35 seconds.
        Duration = TimeSpan.FromSeconds(voicemailListEntry.getDuration());
        CdrId = voicemailListEntry.getCdrId() ?? string.Empty;
        CallerJabberId = voicemailListEntry.getCallerJabberId() ?? string.Empty;
        CallerAccountId = voicemailListEntry.getCallPartnerAccountId() ?? string.Empty;
        _folder = new BehaviorSubject<UciVoiceFolder>(voicemailListEntry.getFolder().ConvertVoicemailFolder());
    }

    /// <summary>
    /// A recorded call: the monitor list gives the caller ids of both parties and a duration in
    /// seconds.
    /// </summary>
    public UciVoiceListEntry(MonitorListEntry monitorListEntry, IPhoneNumberConverterService? phoneNumberConverter)
    {
        Id = monitorListEntry.getId() ?? string.Empty;
        PhoneNumber = ConvertNumber(monitorListEntry.getCallercallerid(), phoneNumberConverter);
        CalledNumber = ConvertNumber(monitorListEntry.getCalledcallerid(), phoneNumberConverter);
        // The monitor list has no call description, so Name starts empty; it can be set later.
        Name = string.Empty;
        Timestamp = monitorListEntry.getMonitortimestart().ConvertUciTimestamp();
        Duration = TimeSpan.FromSeconds(monitorListEntry.getDuration());
        CdrId = monitorListEntry.getCdrId() ?? string.Empty;
        IsRecordedCall = true;
        // Recorded calls have no server folder, so they start in VoicemailNew; the setter may move
        // them.
        _folder = new BehaviorSubject<UciVoiceFolder>(UciVoiceFolder.VoicemailNew);
    }

    /// <summary>
    /// Null becomes empty, then the own country code is stripped with the CallList source, unlike
    /// fax entries, which use the Fax source. With no converter the number is returned unchanged.
    /// </summary>
    private static string ConvertNumber(string? number, IPhoneNumberConverterService? phoneNumberConverter)
    {
        number ??= string.Empty;
        return phoneNumberConverter?.StripOwnCountryCodeIfConfigured(number, PhoneNumberSource.CallList) ?? number;
    }
}
