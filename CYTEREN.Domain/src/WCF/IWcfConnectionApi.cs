namespace CYTEREN.Domain.Wcf;

/// <summary>
/// What other programs (the Outlook add-in) call on the client's WCF host.
/// </summary>
public interface IWcfConnectionApi
{
    /// <summary>
    /// Whether the user is to be set away during Outlook meetings.
    /// </summary>
    bool AutoAwayOutlookMeeting { get; }

    /// <summary>
    /// The add-in connects with its contact lookup; a new connection replaces the one before.
    /// </summary>
    void Connect(IWcfContactProvider contactProvider);

    void Disconnect();
}
