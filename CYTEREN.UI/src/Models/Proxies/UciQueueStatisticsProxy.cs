using System;
using System.ComponentModel;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.IQueue;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// Bindable view over the statistics of one queue; the statistics are updated in place by the
/// service and each changed figure is raised again here until Dispose.
/// </summary>
public class UciQueueStatisticsProxy : AbstractNotifyPropertyChanged, IDisposable
{
    private readonly UciQueueStatistics _uciQueueStatistics;

    public int MissedCalls => _uciQueueStatistics.MissedCalls;

    public int UnansweredCalls => _uciQueueStatistics.UnansweredCalls;

    public int CallersInQueue => _uciQueueStatistics.CallersInQueue;

    public int FreeAgents => _uciQueueStatistics.FreeAgents;

    public int AverageWaitingTime => _uciQueueStatistics.AverageWaitingTime;

    public int TotalCalls => _uciQueueStatistics.TotalCalls;

    public UciQueueStatisticsProxy(UciQueueStatistics uciQueueStatistics)
    {
        _uciQueueStatistics = uciQueueStatistics;
        _uciQueueStatistics.PropertyChanged += OnUciQueueStatisticsPropertyChanged;
    }

    private void OnUciQueueStatisticsPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(e.PropertyName);
    }

    public void Dispose()
    {
        _uciQueueStatistics.PropertyChanged -= OnUciQueueStatisticsPropertyChanged;
    }
}
