/*
 * Mirrors a queue's server statistics as six bindable int figures. Update copies each figure
 * through Set, which raises PropertyChanged only for figures whose value differs. The
 * parameterless constructor leaves every figure at 0 until Update is called; the other constructor
 * runs Update once, before anyone can have subscribed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.IQueue;

/// <summary>
/// The figures of a queue. The object is updated in place from the server's statistics; each
/// changed figure is announced. AverageWaitingTime is in seconds, as the server gives it.
/// </summary>
public class UciQueueStatistics : INotifyPropertyChanged
{
    private int _missedCalls;
    private int _unansweredCalls;
    private int _callersInQueue;
    private int _freeAgents;
    private int _averageWaitingTime;
    private int _totalCalls;

    public event PropertyChangedEventHandler? PropertyChanged;

    public int MissedCalls
    {
        get => _missedCalls;
        private set => Set(ref _missedCalls, value);
    }

    public int UnansweredCalls
    {
        get => _unansweredCalls;
        private set => Set(ref _unansweredCalls, value);
    }

    public int CallersInQueue
    {
        get => _callersInQueue;
        private set => Set(ref _callersInQueue, value);
    }

    public int FreeAgents
    {
        get => _freeAgents;
        private set => Set(ref _freeAgents, value);
    }

    public int AverageWaitingTime
    {
        get => _averageWaitingTime;
        private set => Set(ref _averageWaitingTime, value);
    }

    public int TotalCalls
    {
        get => _totalCalls;
        private set => Set(ref _totalCalls, value);
    }

    public UciQueueStatistics()
    {
    }

    public UciQueueStatistics(QueueStatistics queueStatistics)
    {
        // PropertyChanged is still null here, so construction announces nothing.
        Update(queueStatistics);
    }

    /// <summary>
    /// Can be called repeatedly on the same object. For example, if only CallersInQueue goes from 3
    /// to 4, a single PropertyChanged for CallersInQueue is raised.
    /// </summary>
    public void Update(QueueStatistics queueStatistics)
    {
        MissedCalls = queueStatistics.getMissedCalls();
        UnansweredCalls = queueStatistics.getUnansweredCalls();
        CallersInQueue = queueStatistics.getCallersInQueue();
        FreeAgents = queueStatistics.getFreeAgents();
        AverageWaitingTime = queueStatistics.getAverageWaitingTime();
        TotalCalls = queueStatistics.getTotalCalls();
    }

    /// <summary>
    /// CallerMemberName supplies the name of the property whose setter calls this, for example
    /// "FreeAgents".
    /// </summary>
    private void Set(ref int field, int value, [CallerMemberName] string? propertyName = null)
    {
        if (field == value)
        {
            return;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
