/*
 * Builds the view models the floating call manager shows for a call: the state icon and label, the
 * per-participant action control, the ordered group action buttons, and the menu or instant action
 * each button leads to. SelectGroupActions takes a state-specific button list, appends the default
 * Chat and Extras buttons and sorts everything by Position. The position number passed to each
 * CallGroupActionViewModel therefore decides where the button appears. CreateActionMenu and
 * CreateInstantAction turn a chosen ParticipantAction into a menu or a direct action; an action
 * handled by one of them gets null from the other.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Calls;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Base;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.Utils;

public static class CallUtils {
	/// <summary>
	/// The active icon needs both values: the state must be Connected and the call must be the
	/// active one. Any other pair, including a Connected call that is not active, shows the
	/// incoming icon.
	/// </summary>
	public static ImageSource? GetCallStateImage((UciCallState CallState, bool IsActiveCall) callGroupProperties) {
		return callGroupProperties switch {
			(UciCallState.Connected, true) => ImageManager.GetImageSource("icons", "active_call.svg"),
			_ => ImageManager.GetImageSource("icons", "incoming_call.svg")
		};
	}

	public static string GetCallStateText(UciCallState callState) {
		// Outgoing-initiator states get the incoming label and incoming-initiator states get the
		// outgoing label. CreateCallAction pairs them the same way, giving
		// RingingInitiatorOutgoing the incoming control. States with no arm here, such as
		// Initiated, get an empty string.
		return callState switch {
			UciCallState.RingingInitiatorOutgoing or UciCallState.PendingInitiatorOutgoing => LocalizationResource.CallStateIncoming,
			UciCallState.RingingInitiatorIncoming or UciCallState.PendingInitiatorIncoming => LocalizationResource.CallStateOutgoing,
			UciCallState.Connected => LocalizationResource.CallStateConnected,
			UciCallState.Parked => LocalizationResource.CallStateParked,
			UciCallState.Conference => LocalizationResource.CommonConference,
			UciCallState.LoginLogout => LocalizationResource.CallStateLoginLogout,
			UciCallState.Voicemail => LocalizationResource.CommonVoicemail,
			UciCallState.VoicemailMain => LocalizationResource.CallStateVoicemailMain,
			UciCallState.Consult => LocalizationResource.CallStateConsult,
			UciCallState.ConferenceConsult => LocalizationResource.CallStateConferenceConsult,
			UciCallState.ConferenceInactive => LocalizationResource.CallStateConferenceInactive,
			UciCallState.CCBS => LocalizationResource.CallStateCCBS,
			UciCallState.BargeIn => LocalizationResource.CallStateHangup,
			_ => string.Empty,
		};
	}

	public static ICallActionViewModel? CreateCallAction(CallGroupProxy callGroupProxy, CallParticipantProxy callParticipantProxy, UciCallState uciCallState, bool isAnswerCallPossible) {
		// This check runs before the state switch, so a door-line participant gets the door-line
		// control in every state, including Initiated.
		if (callParticipantProxy.IsDoorLineCall) {
			return new DoorLineCallActionViewModel(callParticipantProxy);
		}
		switch (uciCallState) {
			case UciCallState.Initiated:
				// No action control is shown while the call is only initiated.
				return null;
			case UciCallState.RingingInitiatorOutgoing:
			case UciCallState.PendingInitiatorOutgoing:
				return new IncomingCallActionViewModel(callParticipantProxy);
			// These guarded cases must stay above the unguarded ones, because C# takes the first
			// case that matches. For example, RingingInitiatorIncoming with isAnswerCallPossible
			// true gets the incoming control, and with false it falls to the outgoing control
			// below.
			case UciCallState.RingingInitiatorIncoming when isAnswerCallPossible:
			case UciCallState.PendingInitiatorIncoming when isAnswerCallPossible:
				return new IncomingCallActionViewModel(callParticipantProxy);
			case UciCallState.RingingInitiatorIncoming:
			case UciCallState.PendingInitiatorIncoming:
				return new OutgoingCallActionViewModel(callParticipantProxy);
			case UciCallState.Connected:
			case UciCallState.Parked:
			case UciCallState.Conference:
			case UciCallState.Consult:
			case UciCallState.ConferenceConsult:
			case UciCallState.CCBS:
			case UciCallState.BargeIn:
				// Only this control receives the group proxy as well as the participant.
				return new ActiveCallActionViewModel(callGroupProxy, callParticipantProxy);
			case UciCallState.ConferenceInactive:
				return new ConferenceInactiveCallActionViewModel(callParticipantProxy);
			default:
				// States not listed above, such as LoginLogout, Voicemail or VoicemailMain, get
				// the incoming control.
				return new IncomingCallActionViewModel(callParticipantProxy);
		}
	}

	public static List<CallGroupActionViewModel> SelectGroupActions(UciCallState uciCallState, bool allowCollaboration, bool callHasConsultationCall, bool isConferenceAdmin, bool isDoorLineCall) {
		// The list starts empty so that states with no case, such as Parked or
		// RingingInitiatorIncoming, still get the default buttons appended below.
		var result = new List<CallGroupActionViewModel>();
		var extrasNeeded = true;
		switch (uciCallState) {
			case UciCallState.RingingInitiatorOutgoing:
				result = GetRingingCallGroupActionViewModels(isDoorLineCall);
				break;
			case UciCallState.Connected:
				result = GetConnectedCallGroupActionViewModels(callHasConsultationCall, isDoorLineCall);
				break;
			case UciCallState.Conference:
			case UciCallState.ConferenceInactive:
				result = GetConferenceCallGroupActionViewModels(isConferenceAdmin);
				// Conference states drop the Extras button; Chat can still be added.
				extrasNeeded = false;
				break;
			case UciCallState.Consult:
				result = GetConsultCallGroupActionViewModels();
				break;
			case UciCallState.ConferenceConsult:
				result = GetConferenceConsultCallGroupActionViewModels();
				break;
		}
		// The default buttons use positions 3 and 4, so after sorting they follow the state
		// buttons at positions 1 and 2.
		result.AddRange(GetDefaultCallGroupActionViewModels(allowCollaboration, extrasNeeded));
		// Example: Connected, no consultation call, collaboration allowed and not a door line
		// gives Hold (1), Conference (2), Chat (3), Extras (4). OrderBy is stable, so buttons with
		// equal positions keep the order they were added in.
		return result.OrderBy(x => x.Position).ToList();
	}

	private static List<CallGroupActionViewModel> GetRingingCallGroupActionViewModels(bool isDoorLineCall) {
		var result = new List<CallGroupActionViewModel>();
		// A ringing door-line call gets no Forward or Voicemail button, only the defaults.
		if (!isDoorLineCall) {
			result.Add(new CallGroupActionViewModel(ParticipantAction.Forward, 1, null, ""));
			result.Add(new CallGroupActionViewModel(ParticipantAction.Voicemail, 2, null, ""));
		}
		return result;
	}

	private static List<CallGroupActionViewModel> GetConnectedCallGroupActionViewModels(bool callHasConsultationCall, bool isDoorLineCall) {
		// A connected door-line call gets no state buttons, so it shows at most Chat and Extras.
		if (isDoorLineCall) return new List<CallGroupActionViewModel>();
		// When a consultation call exists, Hold and Conference are replaced by TransferConsult and
		// ConferenceConsult. Both sit at position 1 and keep this order after the sort.
		return new List<CallGroupActionViewModel> {
			callHasConsultationCall
				? new CallGroupActionViewModel(ParticipantAction.TransferConsult, 1, null, "")
				: new CallGroupActionViewModel(ParticipantAction.Hold, 1, null, ""),
			callHasConsultationCall
				? new CallGroupActionViewModel(ParticipantAction.ConferenceConsult, 1, null, "")
				: new CallGroupActionViewModel(ParticipantAction.Conference, 2, null, ""),
		};
	}

	private static List<CallGroupActionViewModel> GetConferenceCallGroupActionViewModels(bool isConferenceAdmin) {
		var result = new List<CallGroupActionViewModel>();
		// A participant who is not conference admin gets an empty list here. With Extras also
		// suppressed for conferences, the final list holds Chat or nothing.
		if (isConferenceAdmin) {
			result.Add(new CallGroupActionViewModel(ParticipantAction.Conference, 2, null, ""));
		}
		return result;
	}

	private static List<CallGroupActionViewModel> GetConsultCallGroupActionViewModels() {
		return new List<CallGroupActionViewModel> {
			new(ParticipantAction.TransferConsult, 1, null, ""),
			new(ParticipantAction.ConferenceConsult, 1, null, ""),
		};
	}

	private static List<CallGroupActionViewModel> GetConferenceConsultCallGroupActionViewModels() {
		return new List<CallGroupActionViewModel> {
			new(ParticipantAction.ConferenceConsult, 1, LocalizationResource.CommonAdd, "add_contact.svg"),
		};
	}

	private static List<CallGroupActionViewModel> GetDefaultCallGroupActionViewModels(bool allowCollaboration, bool isExtrasRequired) {
		var result = new List<CallGroupActionViewModel>();
		if (allowCollaboration) {
			result.Add(new CallGroupActionViewModel(ParticipantAction.Chat, 3, null, ""));
		}
		if (isExtrasRequired) {
			result.Add(new CallGroupActionViewModel(ParticipantAction.Extras, 4, null, ""));
		}
		return result;
	}

	/// <summary>
	/// A null participant yields no menu. Chat passes the participant's PeerJabberId and Voicemail
	/// its CallParticipantId, while the other menus get the whole proxy. Hold opens the
	/// consultation menu.
	/// </summary>
	public static CallGroupActionMenuViewModel? CreateActionMenu(CallParticipantProxy? callParticipantProxy, ParticipantAction participantAction) {
		if (callParticipantProxy is null) {
			return null;
		}
		switch (participantAction) {
			case ParticipantAction.Conference:
				return new ConferenceActionMenuViewModel(callParticipantProxy);
			case ParticipantAction.Chat:
				return new ChatActionMenuViewModel(callParticipantProxy.PeerJabberId);
			case ParticipantAction.Forward:
				return new ForwardActionMenuViewModel(callParticipantProxy);
			case ParticipantAction.Hold:
				return new ConsultationActionMenuViewModel(callParticipantProxy);
			case ParticipantAction.Extras:
				return new ExtrasActionMenuViewModel(callParticipantProxy);
			case ParticipantAction.Voicemail:
				return new VoicemailActionMenuViewModel(callParticipantProxy.CallParticipantId);
			default:
				return null;
		}
	}

	public static CallGroupInstantActionViewModel? CreateInstantAction(CallParticipant callParticipant, ParticipantAction participantAction) {
		// TransferConsult and ConferenceConsult take the domain CallParticipant, not the proxy
		// that the menus use. Every other action returns null.
		if (callParticipant is null) {
			return null;
		}
		switch (participantAction) {
			case ParticipantAction.TransferConsult:
				return new TransferConsultActionViewModel(callParticipant);
			case ParticipantAction.ConferenceConsult:
				return new ConferenceConsultActionViewModel(callParticipant);
			default:
				return null;
		}
	}
}
