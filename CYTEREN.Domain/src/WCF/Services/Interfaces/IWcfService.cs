using CYTEREN.Domain.WCF.Models;
using CYTEREN.Domain.WCF.Wcf;

namespace CYTEREN.Domain.WCF.Services.Interfaces;

/// <summary>
/// The contact service that other programs (the Outlook add-in) connect to: it resolves names and
/// numbers from their contacts.
/// </summary>
public interface IWcfService
{
    /// <summary>
    /// Whether Outlook is connected; true when it connects.
    /// </summary>
    IObservable<bool> IsOutlookConnectedChanged { get; }

    /// <summary>
    /// The Outlook contacts whose name matches; null when none could be asked.
    /// </summary>
    Task<List<WcfResolvedContact>> FindContactsByNameAsync(string name, CancellationToken cancellationToken);

    /// <summary>
    /// The name of the Outlook contact with this number; null when none is found.
    /// </summary>
    Task<string> ResolveNumberToNameAsync(string phoneNumber);

    /// <summary>
    /// Offers the API to other programs until StopWcfService.
    /// </summary>
    void StartWcfService(WcfConnectionApi wcfConnectionApi);

    void StopWcfService();
}
