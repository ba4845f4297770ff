using CYTEREN.Domain.Models.Uci.Account;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// Account queries: user search and whether the password must be changed.
/// </summary>
public interface IUciAccountService
{
    Task<bool> GetPasswordChangeRequiredAsync();

    /// <summary>
    /// The first user found, or null.
    /// </summary>
    Task<UciUserData?> SearchAccountAsync(UciUserDataSearchType searchType, string searchValue);

    /// <summary>
    /// The users found; null when the server gave no answer.
    /// </summary>
    Task<List<UciUserData>?> SearchAccountsAsync(string searchTerm, params UciUserDataSearchType[] uciUserDataSearchTypes);
}
