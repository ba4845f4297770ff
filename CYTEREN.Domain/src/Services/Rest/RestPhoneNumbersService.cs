using CYTEREN.Domain.Services.Rest.Interfaces;

namespace CYTEREN.Domain.Services.Rest;

/// <summary>
/// Phone numbers on the REST interface; nothing calls this service yet.
/// </summary>
public class RestPhoneNumbersService : IRestPhoneNumbersService
{
}
