/*
 * Wraps a domain CallGroup for UI binding by copying selected values into properties that raise
 * PropertyChanged. The constructor subscribes to the group's change observables to keep those
 * values current. Each handler ignores the emitted item and re-reads the current value from the
 * group. The proxy owns these subscriptions and the current primary participant proxy, and Dispose
 * releases them all together.
 */
using System;
using System.Reactive.Disposables;
using DynamicData;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Calls;

namespace CYTEREN.UI.Models.Proxies;

public class CallGroupProxy : AbstractNotifyPropertyChanged, IDisposable
{
    private readonly CallGroup _callGroup;
    private readonly IDisposable _cleanUp;

    private CallParticipantProxy? _primaryCallParticipantProxy;
    private UciCallState _uciCallState;
    private DateTime _connectedTimestamp;
    private bool _callConnected;
    private bool _isConferenceAdmin;

    public CallParticipantProxy? PrimaryCallParticipantProxy
    {
        get => _primaryCallParticipantProxy;
        set => SetAndRaise(ref _primaryCallParticipantProxy, value);
    }

    public UciCallState UciCallState
    {
        get => _uciCallState;
        set => SetAndRaise(ref _uciCallState, value);
    }

    public DateTime ConnectedTimestamp
    {
        get => _connectedTimestamp;
        set => SetAndRaise(ref _connectedTimestamp, value);
    }

    public bool CallConnected
    {
        get => _callConnected;
        set => SetAndRaise(ref _callConnected, value);
    }

    public bool IsConferenceAdmin
    {
        get => _isConferenceAdmin;
        set => SetAndRaise(ref _isConferenceAdmin, value);
    }

    /// <summary>
    /// Read from the group on every access and never raise PropertyChanged, so a binding sees only
    /// the value at the time it reads.
    /// </summary>
    public bool IsOutbound => _callGroup.IsOutbound;
    public bool IsConsultationCall => _callGroup.IsConsultationCall;

    public CallGroupProxy(CallGroup callGroup)
    {
        _callGroup = callGroup;

        // Initial values are copied before any subscription exists. CallConnected starts false and
        // changes only when UciCallStateChanged emits.
        PrimaryCallParticipantProxy = CreateCallParticipantProxy(callGroup.PrimaryCallParticipant);
        UciCallState = callGroup.UciCallState;
        ConnectedTimestamp = callGroup.ConnectedTimestamp;
        CallConnected = false;
        IsConferenceAdmin = callGroup.IsConferenceAdmin;

        IDisposable uciCallStateRefresher = callGroup.UciCallStateChanged.Subscribe(_ =>
        {
            UciCallState = callGroup.UciCallState;
            // The flag is true only during the Connected state and false for every other state.
            CallConnected = callGroup.UciCallState switch
            {
               UciCallState.Connected => true,
                _ => false
            };
        });

        IDisposable connectedTimestampRefresher = callGroup.ConnectedTimestampChanged.Subscribe(_ =>
        {
            ConnectedTimestamp = callGroup.ConnectedTimestamp;
        });
        IDisposable isConferenceAdminRefresher = callGroup.IsConferenceAdminChanged.Subscribe(_ =>
        {
            IsConferenceAdmin = callGroup.IsConferenceAdmin;
        });
        IDisposable primaryCallParticipantRefresher = callGroup.PrimaryCallParticipantChanged.Subscribe(_ =>
        {
            // The old proxy is disposed before it is replaced because this object owns it. The
            // replacement is null when the group has no primary participant.
            PrimaryCallParticipantProxy?.Dispose();
            PrimaryCallParticipantProxy = CreateCallParticipantProxy(callGroup.PrimaryCallParticipant);
        });

        // The subscriptions and the current PrimaryCallParticipantProxy are disposed here.
        _cleanUp = Disposable.Create(() =>
        {
            uciCallStateRefresher.Dispose();
            connectedTimestampRefresher.Dispose();
            isConferenceAdminRefresher.Dispose();
            primaryCallParticipantRefresher.Dispose();
            PrimaryCallParticipantProxy?.Dispose();
        });
    }

    /// <summary>
    /// Passes the group's change sets through unchanged, so subscribers get domain CallParticipant
    /// items rather than proxies, and _cleanUp does not end these subscriptions.
    /// </summary>
    public IObservable<IChangeSet<CallParticipant>> ConnectParticipants()
    {
        return _callGroup.ConnectParticipants();
    }

    public IObservable<IChangeSet<CallParticipant>> ConnectConferenceParticipants()
    {
        return _callGroup.ConnectConferenceParticipants();
    }

    private CallParticipantProxy? CreateCallParticipantProxy(CallParticipant? callParticipant)
    {
        return callParticipant == null ? null : new CallParticipantProxy(callParticipant);
    }

    public void Dispose()
    {
        // The action given to Disposable.Create runs once, so a second Dispose call does nothing
        // more.
        _cleanUp?.Dispose();
    }
}
