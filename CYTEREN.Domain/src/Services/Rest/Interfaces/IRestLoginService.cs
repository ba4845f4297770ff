namespace CYTEREN.Domain.Services.Rest.Interfaces;

/// <summary>
/// Login to the phone server's REST interface.
/// </summary>
public interface IRestLoginService
{
    /// <summary>
    /// The token of the current REST login, e.g. for the server's web pages.
    /// </summary>
    Task<string> GetAuthTokenAsync();
}
