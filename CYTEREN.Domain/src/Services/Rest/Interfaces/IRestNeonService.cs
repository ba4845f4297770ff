using IO.Swagger.Model;

namespace CYTEREN.Domain.Services.Rest.Interfaces;

/// <summary>
/// The meeting app's login data from the phone server's REST interface.
/// </summary>
public interface IRestNeonService
{
    Task<NeonAuthentication> GetNeonAuthenticationAsync();
}
