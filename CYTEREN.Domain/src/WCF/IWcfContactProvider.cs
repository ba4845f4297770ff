using CYTEREN.Domain.WCF.Models;

namespace CYTEREN.Domain.Wcf;

/// <summary>
/// The contact lookup that a connected program (the Outlook add-in) offers the client.
/// </summary>
public interface IWcfContactProvider
{
    List<WcfResolvedContact> FindContactsByName(string name);

    /// <summary>
    /// Null or empty when no contact has the number.
    /// </summary>
    string ResolveNumberToName(string phoneNumber);
}
