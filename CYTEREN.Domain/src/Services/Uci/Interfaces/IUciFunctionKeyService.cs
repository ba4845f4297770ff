using DynamicData;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Models.Uci.Redirect;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The function keys of the user, kept up to date from the server, and what belongs to one key.
/// </summary>
public interface IUciFunctionKeyService
{
    IObservable<IChangeSet<UciFunctionKey>> Connect();

    /// <summary>
    /// Presses the key; data, when not empty, goes with it (for example a number to dial).
    /// </summary>
    Task PressKeyAsync(string functionKeyId, string data);

    /// <summary>
    /// The redirections of the key's user; empty when there are none or the request failed.
    /// </summary>
    Task<List<UciRedirectSetting>> GetRedirectionSettingsForKeyAsync(string? functionKeyId);

    /// <summary>
    /// The calls of the key's user; empty when there are none or the request failed.
    /// </summary>
    Task<List<UciCallInfo>> GetCallInfoForKeyAsync(string functionKeyId);
}
