/*
 * Wraps one entry of the server's fax list in a model whose folder can change later and be
 * observed. The constructor reads each field once and replaces every missing string with an empty
 * one. It picks the other party's number by the fax's direction, and a converter, if one is given,
 * may shorten that number. After construction only Name, GroupName, IsPartialFax and the folder
 * can change.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// One fax of the fax list. PhoneNumber is the sender of a received fax and the recipient of a
/// sent one. FolderChanged gives the folder at once and then each time it changes.
/// </summary>
public class UciFaxListEntry
{
    /// <summary>
    /// Holds the current folder; a BehaviorSubject always has a value, so UciFaxFolder can be read
    /// at any time.
    /// </summary>
    private readonly BehaviorSubject<UciFaxFolder> _folder;

    public string Id { get; }
    public string PhoneNumber { get; }
    public string Name { get; set; }
    public string GroupId { get; }
    public string GroupName { get; set; } = string.Empty;
    public bool IsIncomingFax { get; }
    public bool IsPartialFax { get; set; }
    public DateTime Timestamp { get; }
    /// <summary>
    /// Same value as Timestamp, the reception time, under the name UciVoiceListEntry also uses.
    /// </summary>
    public DateTime StartTime => Timestamp;
    public string CallerJabberId { get; }
    public string CallerAccountId { get; }

    public UciFaxFolder UciFaxFolder
    {
        get => _folder.Value;
        set
        {
            // Without this check, setting the same folder again would push a repeat to every
            // FolderChanged subscriber.
            if (_folder.Value != value)
            {
                _folder.OnNext(value);
            }
        }
    }

    public IObservable<UciFaxFolder> FolderChanged => _folder.AsObservable();

    public UciFaxListEntry(FaxListEntry faxListEntry, IPhoneNumberConverterService? phoneNumberConverter)
    {
        Id = faxListEntry.getId() ?? string.Empty;
        IsIncomingFax = faxListEntry.isIncomingFax();
        // A null number becomes empty before conversion, so the converter never gets null.
        var number = (IsIncomingFax ? faxListEntry.getCallerNumber() : faxListEntry.getCalledNumber()) ?? string.Empty;
        // With no converter the number stays as the server gave it.
        PhoneNumber = phoneNumberConverter?.StripOwnCountryCodeIfConfigured(number, PhoneNumberSource.Fax) ?? number;
        Name = faxListEntry.getCallDescription() ?? string.Empty;
        GroupId = faxListEntry.getGroupId() ?? string.Empty;
        IsPartialFax = faxListEntry.isPartial();
        Timestamp = faxListEntry.getReceptionTime().ConvertUciTimestamp();
        CallerJabberId = faxListEntry.getCallerJabberId() ?? string.Empty;
        CallerAccountId = faxListEntry.getCallPartnerAccountId() ?? string.Empty;
        _folder = new BehaviorSubject<UciFaxFolder>(faxListEntry.getFolder().ConvertFaxFolder());
    }
}
