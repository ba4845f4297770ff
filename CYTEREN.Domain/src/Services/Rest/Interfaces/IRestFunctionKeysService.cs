namespace CYTEREN.Domain.Services.Rest.Interfaces;

/// <summary>
/// Function keys on the phone server's REST interface.
/// </summary>
public interface IRestFunctionKeysService
{
}
