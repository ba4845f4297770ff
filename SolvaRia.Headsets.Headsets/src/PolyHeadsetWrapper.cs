/*
 * Drives a Poly headset through the Plantronics COM interop. Application commands (ringing,
 * connected, inactive) and device state changes are wrapped as delegates and put on the inherited
 * queue, and HandleQueuedObjectAsync awaits each one. DeviceListenerEventHandler turns headset
 * buttons into accept, reject, end, DTMF and dial-number events. Keypad digits pressed while idle
 * are collected into a number that is raised on the talk button. The ringing and connected flags
 * with their call IDs track the one call the headset shows. Static helpers read the registry to
 * tell whether the hub is installed before any queueing starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.Win32;
using NLog;
using SolvaRia.Utils.Utils;

namespace SolvaRia.Headsets.Headsets
{
	public partial class PolyHeadsetWrapper : AsyncQueue<Func<Task>>
	{
		/// <summary>
		/// Signature shared by DialPhoneNumber, which gets a whole collected number, and DialDtmf,
		/// which gets one key.
		/// </summary>
		internal delegate void PolyHeadsetDialPhoneNumberHandler(string phoneNumber);

		private static readonly Logger Logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();
		private Interop.Plantronics.COMSessionManager? _sessionManager;
		private Interop.Plantronics.COMSession? _session;
		private Interop.Plantronics.ICOMSessionManagerEvents_Event? _sessionManagerEvents;
		private Interop.Plantronics.ICOMCallEvents_Event? _sessionCallEvents;
		private Interop.Plantronics.COMDevice? _device;
		private Interop.Plantronics.ICOMDeviceListenerEvents_Event? _deviceListenerEvents;
		private Interop.Plantronics.COMCallCommand? _callCommand;
		/// <summary>
		/// Source of call IDs for the COM call commands; GetNextCallId keeps it within 1 to 1000.
		/// </summary>
		private int _nextCallId = 1;
		private string _collectedDialString = string.Empty;
		private DateTime _lastKeyInputTimeStamp = DateTime.MinValue;
		private bool _ringing;
		/// <summary>
		/// ID of the call shown as ringing; set to -1 when ringing stops or the call is answered.
		/// </summary>
		private int _ringingCallId;
		private bool _connected;
		/// <summary>
		/// ID of the connected call; an answered ringing call keeps its ringing ID here.
		/// </summary>
		private int _connectedCallId;
		internal event EventHandler? IncomingCallAccepted;
		internal event EventHandler? IncomingCallRejected;
		internal event EventHandler? CallEnded;
		internal event PolyHeadsetDialPhoneNumberHandler? DialPhoneNumber;
		internal event PolyHeadsetDialPhoneNumberHandler? DialDtmf;

		/// <summary>
		/// True only while a device object is attached.
		/// </summary>
		internal bool IsHeadsetConnected => _device != null;

		/// <summary>
		/// Without the hub, queueing is never started and no initialization is queued, so the
		/// wrapper stays without a device.
		/// </summary>
		internal PolyHeadsetWrapper(string applicationName)
		{
			_sessionManager = null;

			if (!IsPlantronicsHubInstalled())
			{
				Logger.Info("Plantronics Hub is not installed. Poly headsets will not be supported.");
				return;
			}

			BeginQueueing();
			Enqueue(() => InitializeAsync(applicationName));
		}

		/// <summary>
		/// Uninitialization is queued before the base class is disposed.
		/// </summary>
		public override void Dispose()
		{
			Enqueue(UnInitializeAsync);
			base.Dispose();
		}

		/// <summary>
		/// The event arguments are not read; any state change leads to a full detach and re-attach
		/// on the queue.
		/// </summary>
		void OnSessionManagerDeviceStateChanged(Interop.Plantronics.COMStateDeviceEventArgs deviceEventArgs)
		{
			Logger.Trace("");
			Enqueue(HandleOnDeviceStateChangedAsync);
		}

		private Task HandleOnDeviceStateChangedAsync()
		{
			Logger.Trace("");

			try
			{
				// Detaching first means the re-attach always starts from no device. Errors are
				// logged so the queue keeps running.
				DetachDevice();
				AttachDevice();
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Keys 0 to 9 become their digit, 10 becomes "#", 11 becomes "*". Anything outside 0 to 11
		/// gives an empty string, so for example 12 adds nothing to a dial string.
		/// </summary>
		private static string ToDtmf(short pressedKey)
		{
			if (pressedKey < 0 || pressedKey > 11)
			{
				return string.Empty;
			}

			string dtmfKey;
			switch (pressedKey)
			{
				case 10:
					dtmfKey = "#";
					break;

				case 11:
					dtmfKey = "*";
					break;

				default:
					dtmfKey = pressedKey.ToString();
					break;
			}

			return dtmfKey;
		}

		/// <summary>
		/// Event types and buttons other than keypad, talk and reject are ignored. Exceptions are
		/// logged here rather than passed back to the COM caller.
		/// </summary>
		void DeviceListenerEventHandler(Interop.Plantronics.COMDeviceListenerEventArgs args)
		{
			try
			{
				switch (args.DeviceEventType)
				{
					case Interop.Plantronics.COMDeviceEventType.DeviceEventType_BaseButtonPressed:
					{
						switch (args.BaseButton)
						{
							case Interop.Plantronics.DeviceBaseButton.BaseButton_Unknown:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_PstnTalk:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_VoipTalk:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_Subscribe:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_PstnTalkHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_VoipTalkHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_SubscribeHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_PstnTalkAndSubscribeHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_PstnTalkAndVoipTalkHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_MakeCall:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_MobileTalk:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_MobileTalkHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_PstnTalkAndMobileTalkHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_VoipTalkAndMobileTalkHeld:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_MakeCallFromCallLog:
								break;

							case Interop.Plantronics.DeviceBaseButton.BaseButton_DialPad:
							{
								// Digits pressed while ringing are dropped and clear what was
								// collected.
								if (_ringing)
								{
									_collectedDialString = string.Empty;
									_lastKeyInputTimeStamp = DateTime.MinValue;
								}
								else if (_connected)
								{
									var pressedKey = args.DialedKey;
									Logger.Info($"Dialed key: {pressedKey}");
									// During a call each key is raised at once as DTMF.
									DialDtmf?.Invoke(ToDtmf(pressedKey));
								}
								else
								{
									var now = DateTime.Now;
									if (!string.IsNullOrEmpty(_collectedDialString))
									{
										var delta = now - _lastKeyInputTimeStamp;
										// Idle digits must follow each other within one second.
										// With "55" collected and the next key after 2 seconds,
										// the number restarts from that key.
										if (delta.TotalSeconds > 1)
										{
											Logger.Trace($"Clear cached dialstring {_collectedDialString}, last received input is too old ({delta.TotalSeconds} seconds)");
											_collectedDialString = string.Empty;
										}
									}

									var dialedKey = args.DialedKey;
									Logger.Trace($"Dialed key: {dialedKey}");
									_collectedDialString += ToDtmf(dialedKey);
									_lastKeyInputTimeStamp = now;
								}
								break;
							}
						}
						break;
					}

					case Interop.Plantronics.COMDeviceEventType.DeviceEventType_HeadsetButtonPressed:
					{
						switch (args.HeadsetButton)
						{
							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_Unknown:
								break;

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_VolumeUp:
								break;

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_VolumeDown:
								break;

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_VolumeUpHeld:
								break;

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_VolumeDownHeld:
								break;

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_Mute:
								break;

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_MuteHeld:
								break;

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_Talk:
							{
								Logger.Info($"Poly: Button pressed: {args.HeadsetButton}");
								// The talk button answers while ringing, ends the call while
								// connected, and otherwise dials the collected number.
								if (_ringing)
								{
									IncomingCallAccepted?.Invoke(this, EventArgs.Empty);
								}
								else if (_connected)
								{
									CallEnded?.Invoke(this, EventArgs.Empty);
								}
								else if (!string.IsNullOrEmpty(_collectedDialString))
								{
									var now = DateTime.Now;
									var delta = now - _lastKeyInputTimeStamp;
									// A number whose last digit is over 30 seconds old is
									// discarded instead of dialled.
									if (delta.TotalSeconds > 30)
									{
										Logger.Trace($"Clear cached dialstring {_collectedDialString}, last received input is too old ({delta.TotalSeconds} seconds)");
										_collectedDialString = string.Empty;
										// This break leaves the talk case, so the clear below is
										// skipped, but the string was already emptied.
										break;
									}

									DialPhoneNumber?.Invoke(_collectedDialString);
								}

								// The collected number is cleared after every talk press,
								// including accept and end.
								_collectedDialString = string.Empty;
								break;
							}

							case Interop.Plantronics.DeviceHeadsetButton.HeadsetButton_Reject:
							{
								Logger.Info($"Poly: Button pressed: {args.HeadsetButton}");
								// The reject button only has an effect while ringing.
								if (_ringing)
								{
									IncomingCallRejected?.Invoke(this, EventArgs.Empty);
								}

								break;
							}
						}

						break;
					}

					case Interop.Plantronics.COMDeviceEventType.DeviceEventType_Unknown:
						break;

					case Interop.Plantronics.COMDeviceEventType.DeviceEventType_BaseStateChanged:
						break;

					case Interop.Plantronics.COMDeviceEventType.DeviceEventType_ATDButtonPressed:
						break;

					case Interop.Plantronics.COMDeviceEventType.DeviceEventType_ATDStateChanged:
						break;
				}
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		internal void SetHeadsetRinging(string number, string name)
		{
			Enqueue(() => SetHeadsetRingingAsync(number, name));
		}

		/// <summary>
		/// A second ring request while ringing is ignored. Any connected call is terminated first,
		/// so the headset shows only the new incoming call.
		/// </summary>
		private async Task SetHeadsetRingingAsync(string number, string name)
		{
			try
			{
				if (_ringing)
				{
					return;
				}

				await SetHeadsetInactiveAsync();

				_ringingCallId = GetNextCallId();
				_ringing = true;
				Logger.Info("Poly: IncomingCall");
				var call = new Interop.Plantronics.COMCall
				{
					Id = _ringingCallId,
				};
				var contact = new PolyContact
				{
					Phone = number,
					FriendlyName = name,
				};
				_callCommand?.IncomingCall(call, contact, Interop.Plantronics.CallRingTone.RingTone_Unknown, Interop.Plantronics.CallAudioRoute.AudioRoute_ToHeadset);
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Flags are reset even if TerminateCall throws, so a failed command does not leave the
		/// wrapper stuck in ringing.
		/// </summary>
		private void StopRinging()
		{
			if (!_ringing)
			{
				return;
			}

			try
			{
				Logger.Info($"Poly: Stop ringing for call ID {_ringingCallId}");
				var call = new Interop.Plantronics.COMCall
				{
					Id = _ringingCallId,
				};
				_callCommand?.TerminateCall(call);
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}

			_ringing = false;
			_ringingCallId = -1;
		}

		internal void SetHeadsetConnected(string number, string name)
		{
			Enqueue(() => SetHeadsetConnectedAsync(number, name));
		}

		/// <summary>
		/// If ringing, the ringing call ID becomes the connected ID and the call is reported
		/// answered. Otherwise a new outgoing call is shown, unless a call is already connected.
		/// </summary>
		private Task SetHeadsetConnectedAsync(string number, string name)
		{
			try
			{
				if (_ringing)
				{
					_ringing = false;
					_connectedCallId = _ringingCallId;
					_ringingCallId = -1;
					_connected = true;
					Logger.Info("Poly: AnsweredCall");
					var call = new Interop.Plantronics.COMCall
					{
						Id = _connectedCallId,
					};
					_callCommand?.AnsweredCall(call);
					return Task.CompletedTask;
				}

				if (_connected)
				{
					Logger.Info("Poly: Headset is already in connected state");
				}
				else
				{
					_connected = true;
					_connectedCallId = GetNextCallId();
					Logger.Info("Poly: Connected");
					var call = new Interop.Plantronics.COMCall
					{
						Id = _connectedCallId,
					};
					var contact = new PolyContact
					{
						Phone = number,
						FriendlyName = name,
					};
					_callCommand?.OutgoingCall(call, contact, Interop.Plantronics.CallAudioRoute.AudioRoute_ToHeadset);
				}
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}

			return Task.CompletedTask;
		}

		internal void SetHeadsetInactive()
		{
			Enqueue(SetHeadsetInactiveAsync);
		}

		/// <summary>
		/// Stops ringing first, then terminates any connected call, and clears the connected state
		/// even if the command fails.
		/// </summary>
		private Task SetHeadsetInactiveAsync()
		{
			StopRinging();

			if (!_connected)
			{
				return Task.CompletedTask;
			}

			try
			{
				Logger.Info("Poly: TerminateCall");
				var call = new Interop.Plantronics.COMCall
				{
					Id = _connectedCallId,
				};
				_callCommand?.TerminateCall(call);
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}

			_ringing = false;
			_connected = false;
			_connectedCallId = -1;

			return Task.CompletedTask;
		}

		/// <summary>
		/// IDs run 1 to 1000 and then wrap. At 1000 it returns 1000 and stores 1001; the next call
		/// resets to 1 and returns 1.
		/// </summary>
		private int GetNextCallId()
		{
			if (_nextCallId > 1000)
			{
				_nextCallId = 1;
			}

			return _nextCallId++;
		}

		/// <summary>
		/// Passes number and display name to IncomingCall and OutgoingCall; fields not set stay
		/// empty strings.
		/// </summary>
		private class PolyContact : Interop.Plantronics.COMContact
		{
			public int Id { get; set; }
			public string? Email { get; set; } = string.Empty;
			public string? FriendlyName { get; set; } = string.Empty;
			public string? HomePhone { get; set; } = string.Empty;
			public string? MobilePhone { get; set; } = string.Empty;
			public string? Name { get; set; } = string.Empty;
			public string? Phone { get; set; } = string.Empty;
			public string? SipUri { get; set; } = string.Empty;
			public string? WorkPhone { get; set; } = string.Empty;
		}

		/// <summary>
		/// Each queued item is a delegate, and this awaits it.
		/// </summary>
		protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
		{
			await queuedObject();
		}

		[DllImport("advapi32.dll", EntryPoint = "OpenProcessToken", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool OpenProcessToken(IntPtr processHandle, UInt32 desiredAccess, out IntPtr tokenHandle);

		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool CloseHandle(IntPtr handle);

		/// <summary>
		/// Access mask passed to OpenProcessToken; only query access is requested.
		/// </summary>
		private const UInt32 TokenQuery = 0x0008;

		/// <summary>
		/// Checks the hub's registry entry under HKLM first. If that is empty, it checks for a COM
		/// server path registered for the session manager.
		/// </summary>
		public static bool IsPlantronicsHubInstalled()
		{
			var version = GetPlantronicsHubVersion();
			if (!String.IsNullOrEmpty(version))
			{
				Logger.Trace("Found Plantronics Hub " + version);
				return true;
			}

			var commandLine = GetPlantronicsHubCommandLine();
			return !String.IsNullOrEmpty(commandLine);
		}

		/// <summary>
		/// Reads the session manager CLSID from HKCR, then its LocalServer32 default value, trying
		/// the WOW6432Node path before the native one. Any failure gives an empty string.
		/// </summary>
		private static string GetPlantronicsHubCommandLine()
		{
			try
			{
				using var hkcr = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Default);

				using var regKey = hkcr.OpenSubKey(@"Plantronics.COMSessionManager\CLSID");
				if (regKey != null)
				{
					var value = regKey.GetValue(String.Empty) as string;
					if (!String.IsNullOrEmpty(value))
					{
                        RegistryKey? regkey64Bit = null;
                        try
                        {
	                        regkey64Bit = hkcr.OpenSubKey(@"WOW6432Node\CLSID\" + value + @"\LocalServer32");
                        }
                        catch (Exception)
                        {
	                        // Ignore
                        }

                        if (regkey64Bit == null)
                        {
	                        regkey64Bit = hkcr.OpenSubKey(@"CLSID\" + value + @"\LocalServer32");
                        }

                        // Puts whichever key was opened in a using declaration so it is disposed.
                        using var localServerKey = regkey64Bit;
                        if (regkey64Bit != null)
						{
							var localServerPath = regkey64Bit.GetValue(String.Empty) as string;
							if (!String.IsNullOrEmpty(localServerPath))
							{
								return localServerPath;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Ignore
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns the first non-empty PLTHub_MHUUninstaller value from the 32-bit view path, then
		/// the native path, or an empty string.
		/// </summary>
		private static string GetPlantronicsHubVersion()
		{
			var regkeys = new List<string>();
			regkeys.Add(@"SOFTWARE\WOW6432Node\Plantronics");
			regkeys.Add(@"SOFTWARE\Plantronics");

			foreach (var pltKey in regkeys)
			{
				try
				{
					using var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
					using var plantronicsKey = hklm.OpenSubKey(pltKey);
					if (plantronicsKey == null)
					{
						continue;
					}

					var uuidValue = plantronicsKey.GetValue("PLTHub_MHUUninstaller") as string;
					if (!String.IsNullOrEmpty(uuidValue))
					{
						return uuidValue;
					}
				}
				catch (Exception)
				{
					// Ignore
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns false if no PLTHub process is found. Otherwise returns whether its admin status
		/// differs from this process. A hub whose token cannot be read counts as admin.
		/// </summary>
		private static bool SpokesHubAlreadyRunningWithDifferentPrivileges()
		{
			var processes = Array.Empty<Process>();
			try
			{
				var hubHasAdminPrivileges = false;
				var spokesHubProcessFound = false;
				processes = Process.GetProcesses();
				var weAreRunningAsAdmin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
				foreach (var proc in processes)
				{
					if (proc.ProcessName.Contains("PLTHub"))
					{
						Logger.Trace("Found running PLTHub process");
						spokesHubProcessFound = true;
						try
						{
							// Only the first matching process is checked, because of the break
							// after the log line.
							OpenProcessToken(proc.Handle, TokenQuery, out var hToken);
							using var identity = new WindowsIdentity(hToken);
							CloseHandle(hToken);
							var principal = new WindowsPrincipal(identity);
							try
							{
								// S-1-5-32-544 is the built-in Administrators group SID.
								hubHasAdminPrivileges = principal.IsInRole("S-1-5-32-544");
							}
							catch (Exception)
							{
								// Windows does strange things here, so assume it is running as admin
								Logger.Warn("Cannot check admin role for PLTHub -> assume admin");
								hubHasAdminPrivileges = true; 
							}
						}
						catch (Win32Exception)
						{
							// Windows does strange things here, assume true
							Logger.Warn("Cannot open process PLTHub -> assume admin");
							hubHasAdminPrivileges = true;
						}

						Logger.Info($"Plantronics PLTHub is already running. Own process has admin privileges: {weAreRunningAsAdmin}. PLTHub has admin privileges: {hubHasAdminPrivileges}");
						break;
					}
				}

				if (!spokesHubProcessFound)
				{
					return false;
				}

				return weAreRunningAsAdmin != hubHasAdminPrivileges;
			}
			catch (Exception e)
			{
				Logger.Trace(e);
			}
			finally
			{
				// Every Process object from GetProcesses is disposed, whether or not the check
				// succeeded.
				foreach (var p in processes)
				{
					p.Dispose();
				}
			}

			// Reached only when an exception was caught, so an unexpected failure reports
			// differing privileges.
			return true;
		}

	}
}
