/*
 * Maps a call-list entry's result and direction to an icon and to localized tooltip text. Both
 * methods branch the same way, on Answered or Missed combined with the inbound flag, so the icon
 * and the text for one entry come from matching cases.
 */
using System.Windows.Media;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Localization;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.Utils;

public static class CallListUtils {
	public static ImageSource? GetCallStateImage(UciCallResult callResult, bool inbound) {
		switch (callResult) {
			case UciCallResult.Answered when inbound:
				return ImageManager.GetImageSource("icons", "incoming_answered_call.svg");
			case UciCallResult.Answered when !inbound:
				return ImageManager.GetImageSource("icons", "outgoing_successful_call.svg");
			case UciCallResult.Missed when inbound:
				return ImageManager.GetImageSource("icons", "incoming_missed_call.svg");
			case UciCallResult.Missed when !inbound:
				return ImageManager.GetImageSource("icons", "outgoing_unsuccessful_call.svg");
			// Any result other than Answered or Missed falls back to the inbound-missed icon.
			// GetCallStateText returns an empty string for the same inputs, so such an entry gets
			// an icon but no tooltip text.
			default:
				return ImageManager.GetImageSource("icons", "incoming_missed_call.svg");
		}
	}

	public static string GetCallStateText(UciCallResult callResult, bool inbound) {
		switch (callResult) {
			case UciCallResult.Answered when inbound:
				return LocalizationResource.CallListCallAnsweredInbound;
			case UciCallResult.Answered when !inbound:
				return LocalizationResource.CallListCallAnsweredOutbound;
			case UciCallResult.Missed when inbound:
				return LocalizationResource.CallListCallMissedInbound;
			case UciCallResult.Missed when !inbound:
				return LocalizationResource.CallListCallMissedOutbound;
			default:
				return string.Empty;
		}
	}
}
