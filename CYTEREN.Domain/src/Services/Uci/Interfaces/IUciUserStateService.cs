using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Uci.UserState;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The own user state and the subscribed states of other accounts.
/// </summary>
public interface IUciUserStateService
{
    string OwnAvatarHash { get; }

    IObservable<UciUserState> UciUserStateChanged { get; }

    IObservable<UciUserState> OwnUciUserStateChanged { get; }

    IObservable<string> OwnUserNameChanged { get; }

    Task SetTelephonyDndAsync(bool dnd);

    Task<UciUserState> GetOwnUserStateAsync();

    /// <summary>
    /// Each requested id counts as one subscription, to be ended by UnsubscribeUserStatesByAccountIdAsync.
    /// </summary>
    Task<List<UciUserState>> GetUciUserStatesAsync(IEnumerable<int> accountIds, bool subscribeUciUserState);

    Task<UciUserState?> GetUciUserStateAsync(int accountId, bool subscribeUciUserState);

    Task UnsubscribeUserStatesByAccountIdAsync(List<int> accountIds);

    Task UnsubscribeAllUserStatesAsync();

    Task SetChatPresenceMessageAsync(string chatPresenceMessage);

    Task<List<UciCallInfo>?> GetCallInfosAsync(int accountId);
}
