namespace CYTEREN.Domain.Models.Uci.Redirect;

/// <summary>
/// When a redirect applies, in the order of the server's redirect types: always, when busy, or
/// when there is no answer within the timeout. BASIC is another name of Always.
/// </summary>
public enum UciRedirectSettingType
{
    Always,
    Busy,
    No,

    BASIC = Always
}
