/*
 * Marked COM-visible so that its public methods can be invoked through COM. Three of them take
 * JSON text, deserialize it into a private struct and pass the values to a service: launching a
 * meeting, raising a toast, or recording whether a meeting is running. Those three catch and log
 * every exception, so a malformed payload or a failing service call is logged rather than thrown
 * back to the caller. ReloadNeonAuthentication takes no payload and refreshes the authenticated
 * address of a workspace WebViewNeonViewModel. Services can be injected through the constructor;
 * otherwise each is resolved from the Splat locator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using NLog;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models.Toasts;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using CYTEREN.Utils;
using Splat;
using SolvaRia.Utils.Utils;

namespace CYTEREN.UI.Various;

[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class WebViewApi {
	private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
	private readonly INeonService _neonService;
	private readonly IToastService _toastService;
	private readonly IWorkspaceService _workspaceService;
	private readonly IStatusService _statusService;

	/// <summary>
	/// Each service passed as null is looked up in Locator.Current, which returns null for an
	/// unregistered service.
	/// </summary>
	public WebViewApi(INeonService? neonService = null, IToastService? toastService = null, IWorkspaceService? workspaceService = null, IStatusService? statusService = null) {
		_neonService = neonService ?? Locator.Current.GetService<INeonService>();
		_toastService = toastService ?? Locator.Current.GetService<IToastService>();
		_workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();
		_statusService = statusService ?? Locator.Current.GetService<IStatusService>();
	}

	public void LaunchNeon(string jsonString) {
		_logger.Debug("Try launch neon");
		try {
			var neonMeeting = JsonConvert.DeserializeObject<NeonMeeting>(jsonString);
			// Missing boolean fields deserialize as false, so by default the lobby is not skipped
			// and the microphone and camera stay unmuted.
			_neonService.TryLaunchNeonAsync(neonMeeting.MeetingId, neonMeeting.Token, neonMeeting.DisplayName, neonMeeting.JoinPassword, neonMeeting.SkipLobby, neonMeeting.MuteMicrophone, neonMeeting.MuteCamera).Await();
		}
		catch (Exception exception) {
			_logger.Error(exception);
		}
	}

	public void ShowNeonCallToast(string jsonString) {
		// The whole raw payload is written to the debug log.
		_logger.Debug("Try trigger neon call notification with " + jsonString);
		try {
			var neonCall = JsonConvert.DeserializeObject<NeonCall>(jsonString);
			// The values are nullable because a payload without uuid or name leaves those
			// properties null.
			Dictionary<string, string?> dictionary = new() {
				{ "uuid", neonCall.Uuid },
				{ "name", neonCall.Name },
			};
			_toastService.TriggerToastNotification(ToastType.Neon, dictionary);
		}
		catch (Exception exception) {
			_logger.Error(exception);
		}
	}

	public void SetNeonMeetingStatus(string jsonString) {
		try {
			var neonMeetingStatus = JsonConvert.DeserializeObject<NeonMeetingStatus>(jsonString);
			// This check comes after deserialization, so malformed JSON is still logged even when
			// no status service could be resolved.
			if (_statusService is null) {
				return;
			}
			_statusService.IsNeonMeetingRunning = neonMeetingStatus.NeonMeetingRunning;
		}
		catch (Exception exception) {
			_logger.Error(exception);
		}
	}

	public void ReloadNeonAuthentication() {
		// Unlike the other entry points, this call has no try/catch, so an exception from the
		// callback is not caught or logged here.
		_workspaceService.InvokeOnFirst<WebViewNeonViewModel>((webViewNeon) => webViewNeon.SetAuthenticatedUriAsync().Await());
	}

	private struct NeonMeeting {
		[JsonProperty("meetingId")] public string MeetingId { get; set; }
		/// <summary>
		/// IgnoreAndPopulate together with DefaultValue("") makes an absent token, displayName or
		/// joinPassword deserialize as an empty string rather than null. meetingId has no default
		/// and stays null when it is absent.
		/// </summary>
		[JsonProperty("token", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)][DefaultValue("")] public string Token { get; set; }
		[JsonProperty("displayName", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)][DefaultValue("")] public string DisplayName { get; set; }
		[JsonProperty("joinPassword", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)][DefaultValue("")] public string JoinPassword { get; set; }
		[JsonProperty("skipLobby")] public bool SkipLobby { get; set; }
		[JsonProperty("muteMicrophone")] public bool MuteMicrophone { get; set; }
		[JsonProperty("muteCamera")] public bool MuteCamera { get; set; }
	}

	private struct NeonCall {
		[JsonProperty("uuid")] public string Uuid { get; set; }
		[JsonProperty("name")] public string Name { get; set; }
	}

	private struct NeonMeetingStatus {
		[JsonProperty("neonMeetingRunning")] public bool NeonMeetingRunning { get; set; }
	}
}
