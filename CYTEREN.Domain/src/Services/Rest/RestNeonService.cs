using CYTEREN.Domain.Services.Rest.Interfaces;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace CYTEREN.Domain.Services.Rest;

/// <summary>
/// Reads the meeting app's login data from the REST interface, with the base path and token of the
/// given configuration (by default the shared one that the REST login sets).
/// </summary>
public class RestNeonService : IRestNeonService
{
    private readonly NeonApi _neonApi;

    public RestNeonService(Configuration? configuration = null)
    {
        _neonApi = new NeonApi(configuration);
    }

    public async Task<NeonAuthentication> GetNeonAuthenticationAsync()
    {
        return await _neonApi.GetNeonAuthenticationAsync();
    }
}
