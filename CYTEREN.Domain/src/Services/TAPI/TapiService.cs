/*
 * Mirrors each participant of the phone service's call groups onto the TAPI line device, and
 * routes the device's dial, answer and drop requests back to the phone service. The constructor
 * hooks the device's static request events and builds one reactive subscription. Dispose undoes
 * both, so an instance that is never disposed keeps handling requests. A participant is reported
 * when it appears, again at each call state change, and as Idle when it leaves its group. Caller
 * ids are formatted at report time with the format last set.
 */
using System.Reactive.Linq;
using DynamicData;
using NLog;
using SolvaRia.Utils.Utils;
using TapiLine;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.TAPI.Interfaces;

namespace CYTEREN.Domain.Services.TAPI;

/// <summary>
/// Hands the calls of the phone service on to the TAPI line, with the caller id in the chosen
/// format, and passes the dial, answer and hang up requests of TAPI programs to the phone service.
/// </summary>
public class TapiService : ITapiService, IDisposable
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IPhoneService? _phoneService;
    private readonly IPhoneNumberConverterService? _phoneNumberConverterService;
    private readonly IDisposable? _callsSubscribe;
    /// <summary>
    /// Read on each report, so a new format applies from the next state change of a call, not to
    /// calls already reported.
    /// </summary>
    private PhoneNumberFormat _phoneNumberFormat = PhoneNumberFormat.International;

    public TapiService(IPhoneService? phoneService = null, IPhoneNumberConverterService? phoneNumberConverterService = null)
    {
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
        _phoneNumberConverterService = phoneNumberConverterService ?? Locator.Current.GetService<IPhoneNumberConverterService>();

        // The events are static on TapiLineDevice, so these handlers stay attached until Dispose
        // removes them.
        TapiLineDevice.MakeCallRequested += OnMakeCallRequested;
        TapiLineDevice.AnswerCallRequested += OnAnswerCallRequested;
        TapiLineDevice.DropCallRequested += OnDropCallRequested;

        // Null when no phone service is available, and then no calls are reported. SubscribeMany
        // gives each participant its own state subscription and disposes it when the participant
        // is removed. StartWith reports the current state at once, before any change arrives.
        _callsSubscribe = _phoneService?.Connect()
                                       .MergeManyChangeSets(callGroup => callGroup.ConnectParticipants())
                                       .SubscribeMany(participant => participant.UciCallStateChanged
                                                                                .Select(_ => participant)
                                                                                .StartWith(participant)
                                                                                .Subscribe(ReportCall))
                                       .OnItemRemoved(participant => ReportCall(participant, TapiCallState.Idle))
                                       .Subscribe();
    }

    public Task SetLogLevelAsync(int logLevel)
    {
        // Runs on the thread pool and only logs and sets the device level; the value is passed on
        // unchecked.
        return Task.Run(() =>
        {
            Logger.Debug($"TAPI log level: {logLevel}");
            TapiLineDevice.LogLevel = logLevel;
        });
    }

    public void SetTapiCallerIdFormat(PhoneNumberFormat phoneNumberFormat)
    {
        Logger.Debug($"TAPI caller id format: {phoneNumberFormat}");
        _phoneNumberFormat = phoneNumberFormat;
    }

    public void Dispose()
    {
        TapiLineDevice.MakeCallRequested -= OnMakeCallRequested;
        TapiLineDevice.AnswerCallRequested -= OnAnswerCallRequested;
        TapiLineDevice.DropCallRequested -= OnDropCallRequested;
        _callsSubscribe?.Dispose();
        GC.SuppressFinalize(this);
    }

    private void OnMakeCallRequested(string number)
    {
        Logger.Info($"TAPI dials {number}");
        // The number goes on as TAPI gave it, with no name, an unknown source and empty further
        // data.
        _phoneService?.PlaceCallWithPhone(number, string.Empty, PhoneNumberSource.Unknown, string.Empty);
    }

    private void OnAnswerCallRequested(string callId)
    {
        _phoneService?.AnswerCall(callId);
    }

    private void OnDropCallRequested(string callId)
    {
        _phoneService?.HangupCall(callId);
    }

    private void ReportCall(CallParticipant participant)
    {
        ReportCall(participant, GetTapiCallState(participant));
    }

    /// <summary>
    /// A failure of the line device is logged and swallowed, so one bad report does not end the
    /// reactive subscription that called it.
    /// </summary>
    private void ReportCall(CallParticipant participant, TapiCallState tapiCallState)
    {
        try
        {
            TapiLineDevice.ReportCall(new TapiCallInfo(participant.CallParticipantId, tapiCallState, participant.IsCaller,
                                                       FormatCallerId(participant.PeerNumber), participant.PeerName ?? string.Empty));
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }
    }

    /// <summary>
    /// The international form is the normalized number (+49...), any other the number as the user
    /// dials it in the own country.
    /// </summary>
    private string FormatCallerId(string? number)
    {
        // A null or empty number, or a missing converter, gives back the number unchanged, with
        // null turned into an empty string.
        if (string.IsNullOrEmpty(number) || _phoneNumberConverterService == null)
        {
            return number ?? string.Empty;
        }

        // Both forms come from one conversion; the first out value is discarded.
        _phoneNumberConverterService.ConvertPhoneNumber(number, PhoneNumberSource.CallerId, out _, out var convertedNumber, out var normalizedNumber);
        return _phoneNumberFormat == PhoneNumberFormat.International ? normalizedNumber : convertedNumber;
    }

    private static TapiCallState GetTapiCallState(CallParticipant participant)
    {
        // Parked and inactive conference calls show as OnHold and BargeIn as Idle. Any state not
        // listed here shows as Connected.
        switch (participant.UciCallState)
        {
            case UciCallState.RingingInitiatorOutgoing:
            case UciCallState.PendingInitiatorOutgoing:
                return TapiCallState.Offering;
            case UciCallState.RingingInitiatorIncoming:
                return TapiCallState.Dialing;
            case UciCallState.PendingInitiatorIncoming:
                return TapiCallState.Ringback;
            case UciCallState.Parked:
            case UciCallState.ConferenceInactive:
                return TapiCallState.OnHold;
            case UciCallState.BargeIn:
                return TapiCallState.Idle;
            default:
                return TapiCallState.Connected;
        }
    }
}
