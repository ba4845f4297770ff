using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Wcf;

namespace CYTEREN.Domain.WCF.Wcf;

/// <summary>
/// The service object of the WCF host: holds the contact lookup of the connected program and
/// tells when one connects or goes.
/// </summary>
public class WcfConnectionApi : IWcfConnectionApi
{
    private readonly BehaviorSubject<bool> _isConnected = new(false);
    private IWcfContactProvider? _contactProvider;

    public WcfConnectionApi(bool autoAwayOutlookMeeting)
    {
        AutoAwayOutlookMeeting = autoAwayOutlookMeeting;
    }

    public bool AutoAwayOutlookMeeting { get; }

    /// <summary>
    /// Null while no program is connected.
    /// </summary>
    public IWcfContactProvider? ContactProvider => _contactProvider;

    /// <summary>
    /// Replays whether a program is connected, then each change.
    /// </summary>
    public IObservable<bool> IsConnectedChanged => _isConnected.DistinctUntilChanged();

    public void Connect(IWcfContactProvider contactProvider)
    {
        _contactProvider = contactProvider ?? throw new ArgumentNullException(nameof(contactProvider));
        _isConnected.OnNext(true);
    }

    public void Disconnect()
    {
        _contactProvider = null;
        _isConnected.OnNext(false);
    }
}
