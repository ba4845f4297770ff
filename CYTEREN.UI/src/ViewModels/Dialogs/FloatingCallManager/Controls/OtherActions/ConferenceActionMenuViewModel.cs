/*
 * Adds four commands to the search menu of a call participant. Three are enabled by the
 * participant's call state: starting a conference only when Connected, joining only when
 * ConferenceInactive, leaving only when Conference, so at most one of them is enabled at a time.
 * The consultation command has no condition and dials the current SearchTerm. Every command passes
 * the participant id to the phone service, and Dispose disposes the commands before the base menu
 * cleans up.
 */
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using ReactiveUI;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// The conference menu: turns a connected call into a conference, joins an inactive conference
/// again or leaves an active one, and adds a party by a consultation call to the typed number or
/// to a function key, user or contact.
/// </summary>
public class ConferenceActionMenuViewModel : CallGroupSearchActionMenuViewModel
{
    /// <summary>
    /// Kept apart from the base class flag, so this class and the base each clean up their own part
    /// once.
    /// </summary>
    private bool _disposed;

    public ReactiveCommand<Unit, Unit> StartConferenceCommand { get; }

    public ReactiveCommand<Unit, Unit> JoinConferenceCommand { get; }

    public ReactiveCommand<Unit, Unit> LeaveConferenceCommand { get; }

    public ReactiveCommand<Unit, Unit> ConsultationCallCommand { get; }

    public ConferenceActionMenuViewModel(
        CallParticipantProxy callParticipant,
        IPhoneService? phoneService = null,
        IUciFunctionKeyService? uciFunctionKeyService = null,
        ISearchService? searchService = null,
        IScheduler? scheduler = null)
        : base(callParticipant, phoneService, uciFunctionKeyService, searchService, scheduler)
    {
        // WhenAnyValue follows the proxy's UciCallState, so the button enables and disables as the
        // call state changes.
        var canStartConference = this.WhenAnyValue(x => x.CallParticipant.UciCallState,
            uciCallState => uciCallState == UciCallState.Connected);
        var canJoinConference = this.WhenAnyValue(x => x.CallParticipant.UciCallState,
            uciCallState => uciCallState == UciCallState.ConferenceInactive);
        var canLeaveConference = this.WhenAnyValue(x => x.CallParticipant.UciCallState,
            uciCallState => uciCallState == UciCallState.Conference);

        StartConferenceCommand = ReactiveCommand.Create(StartConference, canStartConference);
        JoinConferenceCommand = ReactiveCommand.Create(JoinConference, canJoinConference);
        LeaveConferenceCommand = ReactiveCommand.Create(LeaveConference, canLeaveConference);
        // Enabled in any call state; it reads SearchTerm when run, without waiting for the 750 ms
        // search delay.
        ConsultationCallCommand = ReactiveCommand.Create(ConsultationCall);
    }

    private void StartConference()
    {
        // Passes a list with just this participant's id.
        PhoneService.Conference(new List<string> { CallParticipant.CallParticipantId });
    }

    private void JoinConference()
    {
        PhoneService.JoinConference(CallParticipant.CallParticipantId);
    }

    private void LeaveConference()
    {
        PhoneService.LeaveConferenceCall(CallParticipant.CallParticipantId);
    }

    private void ConsultationCall()
    {
        // The typed term is passed as entered; PhoneNumberSource.Consultation tells the phone
        // service where the number came from.
        PhoneService.PlaceConsultationCall(SearchTerm, CallParticipant.CallParticipantId, PhoneNumberSource.Consultation);
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The commands are disposed here, before base.Dispose ends the search
                // subscriptions and disposes the search service.
                StartConferenceCommand.Dispose();
                JoinConferenceCommand.Dispose();
                LeaveConferenceCommand.Dispose();
                ConsultationCallCommand.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
