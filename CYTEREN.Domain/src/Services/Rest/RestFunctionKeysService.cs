using CYTEREN.Domain.Services.Rest.Interfaces;

namespace CYTEREN.Domain.Services.Rest;

/// <summary>
/// Function keys on the REST interface. The function keys are edited in the server's own web page,
/// which the settings open with the token of the REST login; nothing calls this service yet.
/// </summary>
public class RestFunctionKeysService : IRestFunctionKeysService
{
}
