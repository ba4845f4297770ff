using System.ComponentModel;
using System.Runtime.CompilerServices;
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Various;

/// <summary>
/// A fax waiting on this computer to be sent: the number (empty until the user gives one) and the
/// document. UciFaxId is the server's id of the fax once sending started; UciFaxState is Ready
/// until then and the server's state after. RetryCount counts the failed attempts, LastChange is
/// the time of the last one. MaxConcurrentSends is how many faxes may be sent at the same time
/// while this one waits. Changes of the changeable properties are announced.
/// </summary>
public class QueuedFax : INotifyPropertyChanged
{
    private string _faxNumber = string.Empty;
    private string? _uciFaxId;
    private UciFaxState _uciFaxState = UciFaxState.Ready;
    private int _retryCount;
    private DateTime _lastChange = DateTime.Now;

    public event PropertyChangedEventHandler? PropertyChanged;

    public string Id { get; } = Guid.NewGuid().ToString();
    public string FilePath { get; init; } = string.Empty;
    public bool DeletePdfAfterSent { get; init; }
    public int MaxConcurrentSends { get; init; } = 1;

    public string FaxNumber
    {
        get => _faxNumber;
        set => Set(ref _faxNumber, value);
    }

    public string? UciFaxId
    {
        get => _uciFaxId;
        set => Set(ref _uciFaxId, value);
    }

    public UciFaxState UciFaxState
    {
        get => _uciFaxState;
        set => Set(ref _uciFaxState, value);
    }

    public int RetryCount
    {
        get => _retryCount;
        set => Set(ref _retryCount, value);
    }

    public DateTime LastChange
    {
        get => _lastChange;
        set => Set(ref _lastChange, value);
    }

    private void Set<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
