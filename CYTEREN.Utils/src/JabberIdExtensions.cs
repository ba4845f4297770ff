using System.Linq;

namespace CYTEREN.Utils;

/// <summary>
/// Parts of Jabber IDs (user@domain/resource) and of the names of chat rooms and of their
/// occupants. The nickname of an occupant is "Display Name &lt;user@domain&gt;".
/// </summary>
public static class JabberIdExtensions
{
    /// <summary>
    /// "user@domain/resource" gives "user@domain"; an ID without resource stays as it is.
    /// </summary>
    public static string RemoveResourceFromJabberId(this string jabberId)
    {
        var index = jabberId?.IndexOf('/') ?? -1;
        return index < 0 ? jabberId : jabberId!.Substring(0, index);
    }

    /// <summary>
    /// "user@domain/resource" gives "resource"; null when the ID has no resource.
    /// </summary>
    public static string? GetResourceFromJabberId(this string jabberId)
    {
        var index = jabberId?.IndexOf('/') ?? -1;
        return index < 0 ? null : jabberId!.Substring(index + 1);
    }

    public static bool JabberIdContainsResource(this string jabberId)
    {
        return !string.IsNullOrEmpty(jabberId.GetResourceFromJabberId());
    }

    /// <summary>
    /// "user@domain/resource" gives "user"; an ID without "@" gives the ID without resource.
    /// </summary>
    public static string GetUserIdFromJabberId(this string jabberId)
    {
        var bareJabberId = jabberId.RemoveResourceFromJabberId();
        var index = bareJabberId?.IndexOf('@') ?? -1;
        return index < 0 ? bareJabberId : bareJabberId!.Substring(0, index);
    }

    /// <summary>
    /// "Display Name &lt;user@domain&gt;" gives "user@domain"; an empty string when the nickname
    /// holds no Jabber ID.
    /// </summary>
    public static string GetRealJabberIdFromChatRoomNickName(this string nickName)
    {
        var start = nickName?.LastIndexOf('<') ?? -1;
        var end = nickName?.LastIndexOf('>') ?? -1;
        return start < 0 || end <= start ? string.Empty : nickName!.Substring(start + 1, end - start - 1).Trim();
    }

    /// <summary>
    /// "Display Name &lt;user@domain&gt;" gives "Display Name"; a nickname without Jabber ID
    /// stays as it is.
    /// </summary>
    public static string GetDisplayNameFromChatRoomNickName(this string nickName)
    {
        if (string.IsNullOrEmpty(nickName))
        {
            return string.Empty;
        }

        var start = nickName.LastIndexOf('<');
        return start < 0 ? nickName : nickName.Substring(0, start).Trim();
    }

    /// <summary>
    /// Leaves out the characters that the local part of a Jabber ID may not hold (white space,
    /// " &amp; ' / : &lt; &gt; @), e.g. "Sales &amp; Support" gives "SalesSupport".
    /// </summary>
    public static string RemoveInvalidCharactersFromChatRoomName(this string chatRoomName)
    {
        return string.Concat((chatRoomName ?? string.Empty).Where(c => !char.IsWhiteSpace(c) && "\"&'/:<>@".IndexOf(c) < 0));
    }

    /// <summary>
    /// The name of the chat room of a group of the phone server, as it is opened for the group's
    /// roster group: lower case, without invalid characters.
    /// </summary>
    public static string GetChatRoomNameFromPbxRosterGroupName(this string rosterGroupName)
    {
        return (rosterGroupName ?? string.Empty).ToLower().RemoveInvalidCharactersFromChatRoomName();
    }
}
