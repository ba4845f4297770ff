using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Utils;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// A fax being sent by the server. The object is updated in place from the server's fax state;
/// StateChanged gives the state at once and then each time it changes.
/// </summary>
public class UciFax
{
    private readonly BehaviorSubject<UciFaxState> _state;

    public string Id { get; }
    public string CalledNumber { get; private set; } = string.Empty;
    public DateTime Timestamp { get; private set; }

    public UciFaxState State => _state.Value;

    public IObservable<UciFaxState> StateChanged => _state.DistinctUntilChanged();

    public UciFax(Fax fax)
    {
        Id = fax.getId() ?? string.Empty;
        _state = new BehaviorSubject<UciFaxState>(ConvertState(fax));
        Update(fax);
    }

    public void Update(Fax fax)
    {
        CalledNumber = fax.getCalledNumber() ?? string.Empty;
        Timestamp = fax.getTimestamp().ConvertUciTimestamp();
        _state.OnNext(ConvertState(fax));
    }

    /// <summary>
    /// A missing state counts as waiting.
    /// </summary>
    private static UciFaxState ConvertState(Fax fax)
    {
        return (UciFaxState)(fax.getState()?.ordinal() ?? 0);
    }
}
