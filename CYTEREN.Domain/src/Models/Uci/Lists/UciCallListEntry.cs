/*
 * Copies one server CallListEntry into a read-only view, in which only Name and GroupName stay
 * settable; missing strings become empty strings. Direction and result are converted first because
 * Inbound, which reads the direction, decides which number becomes PhoneNumber. That number then
 * passes through the optional converter, and the server timestamps are converted by
 * ConvertUciTimestamp.
 */
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// One call of the call list. PhoneNumber is the number of the other party: the caller of an
/// inbound call, the called number of an outbound one, shown as the converter says.
/// </summary>
public class UciCallListEntry
{
    public string Id { get; }
    public string PhoneNumber { get; }
    public string Name { get; set; }
    public string GroupId { get; }
    /// <summary>
    /// The constructor does not set this; it starts empty and only its setter changes it.
    /// </summary>
    public string GroupName { get; set; } = string.Empty;
    public bool IsGroupCall { get; }
    public UciCallDirection CallDirection { get; }
    public UciCallResult CallResult { get; }
    /// <summary>
    /// Only CdrInbound counts as inbound, so a CdrBoth entry is not inbound.
    /// </summary>
    public bool Inbound => CallDirection == UciCallDirection.CdrInbound;
    public DateTime Timestamp { get; }
    public TimeSpan Duration { get; }
    public string VoicemailId { get; }
    public string CallerJabberId { get; }
    public string CallerAccountId { get; }
    public string AnsweredBy { get; }
    public string Comment { get; }
    public string CommentAuthor { get; }
    public DateTime CommentModified { get; }
    public bool CalledBack { get; }
    public string CalledBackAuthor { get; }
    public DateTime CalledBackModified { get; }

    public UciCallListEntry(CallListEntry callListEntry, IPhoneNumberConverterService? phoneNumberConverter)
    {
        Id = callListEntry.getId() ?? string.Empty;
        CallDirection = callListEntry.getDirection().ConvertCallDirection();
        CallResult = callListEntry.getResult().ConvertCallResult();
        // Must come after CallDirection is set, because Inbound reads it; an outbound call, for
        // example, takes the called number.
        var number = (Inbound ? callListEntry.getCallerNumber() : callListEntry.getCalledNumber()) ?? string.Empty;
        // Without a converter, or when the converter returns null, the raw number is kept.
        PhoneNumber = phoneNumberConverter?.StripOwnCountryCodeIfConfigured(number, PhoneNumberSource.CallList) ?? number;
        Name = callListEntry.getCallDescription() ?? string.Empty;
        GroupId = callListEntry.getGroupId() ?? string.Empty;
        IsGroupCall = callListEntry.isGroupCall();
        Timestamp = callListEntry.getStartTime().ConvertUciTimestamp();
        // The server duration is taken as seconds, so 125 becomes 2 minutes 5 seconds.
        Duration = TimeSpan.FromSeconds(callListEntry.getDuration());
        VoicemailId = callListEntry.getVoicemailId() ?? string.Empty;
        CallerJabberId = callListEntry.getCallerJabberId() ?? string.Empty;
        CallerAccountId = callListEntry.getCallPartnerAccountId() ?? string.Empty;
        AnsweredBy = callListEntry.getAnsweredBy() ?? string.Empty;
        Comment = callListEntry.getComment() ?? string.Empty;
        CommentAuthor = callListEntry.getCommentAuthor() ?? string.Empty;
        CommentModified = callListEntry.getCommentModified().ConvertUciTimestamp();
        CalledBack = callListEntry.isCalledBack();
        CalledBackAuthor = callListEntry.getCalledBackAuthor() ?? string.Empty;
        CalledBackModified = callListEntry.getCalledBackModified().ConvertUciTimestamp();
    }
}
