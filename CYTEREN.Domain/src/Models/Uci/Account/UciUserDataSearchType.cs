namespace CYTEREN.Domain.Models.Uci.Account;

/// <summary>
/// The field a user search matches against. Jabber, AccountId and SearchById are other names of
/// SearchByJabberId and SearchByAccountId.
/// </summary>
public enum UciUserDataSearchType
{
    SearchByName,
    SearchByEmail,
    SearchByPhoneNumber,
    SearchByJabberId,
    SearchByAccountId,

    Jabber = SearchByJabberId,
    AccountId = SearchByAccountId,
    SearchById = SearchByAccountId
}
