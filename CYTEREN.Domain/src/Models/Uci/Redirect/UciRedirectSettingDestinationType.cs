namespace CYTEREN.Domain.Models.Uci.Redirect;

/// <summary>
/// Where a redirect leads, in the order of the server's destination types. Mailbox is another name
/// of Voicemail.
/// </summary>
public enum UciRedirectSettingDestinationType
{
    Voicemail,
    PhoneNumber,

    Mailbox = Voicemail
}
