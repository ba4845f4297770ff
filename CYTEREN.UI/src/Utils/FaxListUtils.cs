/*
 * Picks the icon and tooltip text for a fax-list entry from its folder and the isPartial flag.
 * Both methods treat isPartial as the failed case, count Inbox, Archive and InvalidFax as
 * incoming, and count Outbox and Sent as outgoing.
 */
using System.Windows.Media;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Localization;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.Utils;

public static class FaxListUtils {
	public static ImageSource? GetFaxStateIconUri(UciFaxFolder uciFaxFolder, bool isPartial) {
		switch (uciFaxFolder) {
			// Only Inbox uses the "_new" icons. Archive and InvalidFax share the plain incoming
			// ones, so Archive with isPartial true shows incoming_unsuccessful_fax.svg.
			case UciFaxFolder.Inbox when isPartial:
				return ImageManager.GetIconImageSource("incoming_unsuccessful_fax_new.svg");
			case UciFaxFolder.Inbox when !isPartial:
				return ImageManager.GetIconImageSource("incoming_successful_fax_new.svg");
			case UciFaxFolder.Archive when isPartial:
			case UciFaxFolder.InvalidFax when isPartial:
				return ImageManager.GetIconImageSource("incoming_unsuccessful_fax.svg");
			case UciFaxFolder.Archive when !isPartial:
			case UciFaxFolder.InvalidFax when !isPartial:
				return ImageManager.GetIconImageSource("incoming_successful_fax.svg");
			case UciFaxFolder.Outbox when isPartial:
			case UciFaxFolder.Sent when isPartial:
				return ImageManager.GetIconImageSource("outgoing_unsuccessful_fax.svg");
			case UciFaxFolder.Outbox when !isPartial:
			case UciFaxFolder.Sent when !isPartial:
				return ImageManager.GetIconImageSource("outgoing_successful_fax.svg");
			default:
				// Any other folder falls back to the incoming-failed icon, matching the text
				// fallback in GetFaxStateText.
				return ImageManager.GetIconImageSource("incoming_unsuccessful_fax.svg");
		}
	}

	public static string GetFaxStateText(UciFaxFolder uciFaxFolder, bool isPartial) {
		return uciFaxFolder switch {
			UciFaxFolder.Inbox or UciFaxFolder.Archive or UciFaxFolder.InvalidFax when isPartial => LocalizationResource.FaxListTooltipIncomingFaxFailed,
			UciFaxFolder.Inbox or UciFaxFolder.Archive or UciFaxFolder.InvalidFax when !isPartial => LocalizationResource.FaxListTooltipIncomingFaxSucceeded,
			UciFaxFolder.Outbox or UciFaxFolder.Sent when isPartial => LocalizationResource.FaxListTooltipOutgoingFaxFailed,
			UciFaxFolder.Outbox or UciFaxFolder.Sent when !isPartial => LocalizationResource.FaxListTooltipOutgoingFaxSucceeded,
			_ => LocalizationResource.FaxListTooltipIncomingFaxFailed
		};
	}
}
