namespace CYTEREN.Domain.Services.Rest.Interfaces;

/// <summary>
/// Phone numbers on the phone server's REST interface.
/// </summary>
public interface IRestPhoneNumbersService
{
}
