using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.Lists;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using java.lang;
using org.jivesoftware.smack.packet;
using List = java.util.List;
using LinkedList = java.util.LinkedList;

namespace CYTEREN.Domain.Utils;

/// <summary>
/// Conversions between the domain's values and the value types of the UCI library. The domain's
/// list enums keep the order of the library's constants, so they convert by position.
/// </summary>
public static class UciUtils
{
    public static LinkedList ConvertToJavaIntegerList(IEnumerable<int> values)
    {
        var list = new LinkedList();
        foreach (var value in values)
        {
            list.add(Integer.valueOf(value));
        }

        return list;
    }

    public static LinkedList ConvertToJavaLinkedList(IEnumerable<string> values)
    {
        var list = new LinkedList();
        foreach (var value in values)
        {
            list.add(value);
        }

        return list;
    }

    /// <summary>
    /// The strings of a Java list; null items are left out, a null list gives an empty list.
    /// </summary>
    public static List<string> ConvertToStringList(this List? list)
    {
        var result = new List<string>();
        for (var i = 0; i < (list?.size() ?? 0); i++)
        {
            if (list!.get(i) is { } item)
            {
                result.Add(item.ToString()!);
            }
        }

        return result;
    }

    public static LinkedList ConvertUciUserDataSearchTypesToUserDataSearchTypes(params UciUserDataSearchType[] searchTypes)
    {
        var list = new LinkedList();
        foreach (var searchType in searchTypes.Distinct())
        {
            list.add(searchType switch
            {
                UciUserDataSearchType.SearchByName => UserDataSearchType.SearchByName,
                UciUserDataSearchType.SearchByEmail => UserDataSearchType.SearchByEmail,
                UciUserDataSearchType.SearchByPhoneNumber => UserDataSearchType.SearchByPhoneNumber,
                UciUserDataSearchType.SearchByJabberId => UserDataSearchType.SearchByJabberId,
                UciUserDataSearchType.SearchByAccountId => UserDataSearchType.SearchByAccountId,
                _ => throw new ArgumentOutOfRangeException(nameof(searchTypes), searchType, null)
            });
        }

        return list;
    }

    public static OrderDirection ConvertOrderDirection(this UciOrderDirection orderDirection)
    {
        return orderDirection == UciOrderDirection.OrderAscending ? OrderDirection.ASCENDING : OrderDirection.DESCENDING;
    }

    public static VoicemailListEntryProperties ConvertOrderByProperty(this UciVoicemailListEntryProperties property)
    {
        return VoicemailListEntryProperties.values()[(int)property];
    }

    public static FaxListEntryProperties ConvertOrderByProperty(this UciFaxListEntryProperties property)
    {
        return FaxListEntryProperties.values()[(int)property];
    }

    public static CallListEntryProperties ConvertOrderByProperty(this UciCallListEntryProperties property)
    {
        return CallListEntryProperties.values()[(int)property];
    }

    public static MonitorListEntryProperties ConvertOrderByProperty(this UciMonitorListEntryProperties property)
    {
        return MonitorListEntryProperties.values()[(int)property];
    }

    public static CallListEntryDirection ConvertCallDirection(this UciCallDirection callDirection)
    {
        return CallListEntryDirection.values()[(int)callDirection];
    }

    /// <summary>
    /// A missing direction counts as inbound.
    /// </summary>
    public static UciCallDirection ConvertCallDirection(this CallListEntryDirection? callDirection)
    {
        return callDirection == null ? UciCallDirection.CdrInbound : (UciCallDirection)callDirection.ordinal();
    }

    public static CallListEntryResult ConvertCallResult(this UciCallResult callResult)
    {
        return CallListEntryResult.values()[(int)callResult];
    }

    /// <summary>
    /// A missing result counts as answered.
    /// </summary>
    public static UciCallResult ConvertCallResult(this CallListEntryResult? callResult)
    {
        return callResult == null ? UciCallResult.CdrAnswered : (UciCallResult)callResult.ordinal();
    }

    /// <summary>
    /// The server's folder of a voicemail folder; Deleted is no folder of the server.
    /// </summary>
    public static VoicemailListEntryFolder ConvertVoicemailFolder(this UciVoiceFolder folder)
    {
        return folder switch
        {
            UciVoiceFolder.VoicemailNew => VoicemailListEntryFolder.INBOX,
            UciVoiceFolder.VoicemailOld => VoicemailListEntryFolder.Old,
            UciVoiceFolder.VoicemailPrivate => VoicemailListEntryFolder.Private,
            _ => throw new ArgumentOutOfRangeException(nameof(folder), folder, "No voicemail folder of the server")
        };
    }

    /// <summary>
    /// A missing folder counts as the inbox.
    /// </summary>
    public static UciVoiceFolder ConvertVoicemailFolder(this VoicemailListEntryFolder? folder)
    {
        if (folder == VoicemailListEntryFolder.Old)
        {
            return UciVoiceFolder.VoicemailOld;
        }

        return folder == VoicemailListEntryFolder.Private ? UciVoiceFolder.VoicemailPrivate : UciVoiceFolder.VoicemailNew;
    }

    /// <summary>
    /// The server's folder of a fax folder; FaxSpam is filed with the new faxes, the recycle bin as
    /// private and the outbox (the fax list's queue folder) with the sent faxes; Failed and Queue
    /// are no folders of the server.
    /// </summary>
    public static FaxListEntryFolder ConvertFaxFolder(this UciFaxFolder folder)
    {
        return folder switch
        {
            UciFaxFolder.FaxNew or UciFaxFolder.FaxSpam => FaxListEntryFolder.NEW,
            UciFaxFolder.FaxOld => FaxListEntryFolder.OLD,
            UciFaxFolder.FaxSent or UciFaxFolder.Outbox => FaxListEntryFolder.SENT,
            UciFaxFolder.FaxPrivate or UciFaxFolder.Deleted => FaxListEntryFolder.PRIVATE,
            _ => throw new ArgumentOutOfRangeException(nameof(folder), folder, "No fax folder of the server")
        };
    }

    /// <summary>
    /// A missing folder counts as new.
    /// </summary>
    public static UciFaxFolder ConvertFaxFolder(this FaxListEntryFolder? folder)
    {
        if (folder == FaxListEntryFolder.OLD)
        {
            return UciFaxFolder.FaxOld;
        }

        if (folder == FaxListEntryFolder.SENT)
        {
            return UciFaxFolder.FaxSent;
        }

        return folder == FaxListEntryFolder.PRIVATE ? UciFaxFolder.FaxPrivate : UciFaxFolder.FaxNew;
    }

    /// <summary>
    /// The type and mode of the presence packet that announces a chat presence state; offline is
    /// an unavailable presence.
    /// </summary>
    public static void ConvertPresence(XmppPresenceState presenceState, out Presence.Type type, out Presence.Mode mode)
    {
        type = Presence.Type.available;
        switch (presenceState)
        {
            case XmppPresenceState.chat:
                mode = Presence.Mode.chat;
                break;
            case XmppPresenceState.away:
                mode = Presence.Mode.away;
                break;
            case XmppPresenceState.xa:
                mode = Presence.Mode.xa;
                break;
            case XmppPresenceState.dnd:
                mode = Presence.Mode.dnd;
                break;
            case XmppPresenceState.Offline:
                type = Presence.Type.unavailable;
                mode = Presence.Mode.away;
                break;
            default:
                mode = Presence.Mode.available;
                break;
        }
    }

    /// <summary>
    /// The domain's state of a call state of the server; a missing state counts as hung up.
    /// </summary>
    public static UciCallState ConvertCallState(CallState? callState)
    {
        return callState == null ? UciCallState.BargeIn : (UciCallState)callState.ordinal();
    }
}
