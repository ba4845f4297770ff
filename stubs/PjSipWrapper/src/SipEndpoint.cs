// Stand-in for the SIP user agent engine (a pjsip/pjsua wrapper): accounts, calls and audio settings kept in memory, no SIP transport.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PjSipWrapper
{
    /// <summary>
    /// The one SIP endpoint of the process. Accounts and calls are numbered from 0 as pjsua does.
    /// Without a transport a registration fails with 503, and calls come only through ReceiveCall.
    /// </summary>
    public static class SipEndpoint
    {
        private static readonly object Lock = new object();
        private static readonly Dictionary<int, SipAccountInfo> Accounts = new Dictionary<int, SipAccountInfo>();
        private static readonly Dictionary<int, SipCallInfo> Calls = new Dictionary<int, SipCallInfo>();
        private static int _nextAccountId;
        private static int _nextCallId;

        /// <summary>
        /// The Windows default devices, which are always there; the engine's own audio devices are
        /// not reached by this stand-in.
        /// </summary>
        private static readonly List<SipAudioDevice> AudioDevices = new List<SipAudioDevice>
        {
            new SipAudioDevice(-1, "Wave mapper", 1, 1),
            new SipAudioDevice(-1, "Wave mapper communication", 1, 1)
        };

        public static bool IsInitialized { get; private set; }

        public static int LogLevel { get; set; } = 3;

        public static bool RecordLocalAudio { get; set; }

        public static string CaptureDeviceName { get; private set; } = "Wave mapper communication";

        public static string PlaybackDeviceName { get; private set; } = "Wave mapper communication";

        public static event Action<SipRegistrationInfo>? RegistrationStateChanged;

        public static event Action<SipCallInfo>? IncomingCall;

        public static event Action<SipCallInfo>? CallStateChanged;

        /// <summary>
        /// The log file path and LogLevel go unused here, so no log is written at all; pjsua writes
        /// its log at the configured level, and to a file when one is given.
        /// </summary>
        public static void Initialize(string? logFilePath)
        {
            lock (Lock)
            {
                IsInitialized = true;
            }
        }

        public static void Shutdown()
        {
            lock (Lock)
            {
                Calls.Clear();
                Accounts.Clear();
                IsInitialized = false;
            }
        }

        public static List<SipAudioDevice> GetAudioDevices()
        {
            return AudioDevices.ToList();
        }

        public static void SetCaptureDevice(string deviceName)
        {
            CaptureDeviceName = FindDevice(deviceName, x => x.InputCount > 0).Name;
        }

        public static void SetPlaybackDevice(string deviceName)
        {
            PlaybackDeviceName = FindDevice(deviceName, x => x.OutputCount > 0).Name;
        }

        /// <summary>
        /// An empty body: the mute state is neither kept nor applied, whereas the engine silences
        /// the captured audio sent into calls.
        /// </summary>
        public static void SetMicrophoneMute(bool mute)
        {
        }

        /// <summary>
        /// Adds the account and starts its registration, whose result is reported through
        /// RegistrationStateChanged.
        /// </summary>
        public static int AddAccount(string sipUri, string registrarUri, string userName, string password, string realm)
        {
            SipAccountInfo account;
            lock (Lock)
            {
                EnsureInitialized();
                account = new SipAccountInfo(_nextAccountId++, sipUri, registrarUri, userName, realm);
                Accounts.Add(account.AccountId, account);
            }

            Task.Run(() => RegistrationStateChanged?.Invoke(
                         new SipRegistrationInfo(account.AccountId, false, 503, "Service Unavailable (no SIP transport)")));
            return account.AccountId;
        }

        public static void RemoveAccount(int accountId)
        {
            List<SipCallInfo> removedCalls;
            lock (Lock)
            {
                if (!Accounts.Remove(accountId))
                {
                    return;
                }

                removedCalls = Calls.Values.Where(x => x.AccountId == accountId).ToList();
            }

            removedCalls.ForEach(x => Hangup(x.CallId));
        }

        /// <summary>
        /// Hands an incoming call to the engine, as the SIP transport would do for an INVITE; the
        /// headers are those of the INVITE.
        /// </summary>
        public static int ReceiveCall(int accountId, string sipCallId, string remoteUri, IDictionary<string, string>? headers = null)
        {
            SipCallInfo call;
            lock (Lock)
            {
                EnsureInitialized();
                if (!Accounts.ContainsKey(accountId))
                {
                    throw new ArgumentException($"Unknown account {accountId}", nameof(accountId));
                }

                call = new SipCallInfo(_nextCallId++, accountId, sipCallId, remoteUri,
                                       new Dictionary<string, string>(headers ?? new Dictionary<string, string>(), StringComparer.OrdinalIgnoreCase));
                Calls.Add(call.CallId, call);
            }

            IncomingCall?.Invoke(call);
            return call.CallId;
        }

        public static void Answer(int callId)
        {
            SetCallState(callId, SipCallState.Confirmed, x => x.State == SipCallState.Incoming);
        }

        /// <summary>
        /// Only the recorded state changes here, whereas pjsua puts a call on hold by sending a
        /// re-INVITE or UPDATE to the remote party.
        /// </summary>
        public static void Hold(int callId)
        {
            SetCallState(callId, SipCallState.LocalHold, x => x.State == SipCallState.Confirmed);
        }

        /// <summary>
        /// No BYE or final response goes out here; pjsua ends the call with the remote party before
        /// it reports the call as disconnected.
        /// </summary>
        public static void Hangup(int callId)
        {
            SipCallInfo call;
            lock (Lock)
            {
                call = GetCall(callId);
                Calls.Remove(callId);
                call.State = SipCallState.Disconnected;
            }

            CallStateChanged?.Invoke(call);
        }

        /// <summary>
        /// Only the call's state is checked and no digits are sent, whereas the engine transmits
        /// them to the remote party.
        /// </summary>
        public static void SendDtmf(int callId, string digits)
        {
            lock (Lock)
            {
                var call = GetCall(callId);
                if (call.State != SipCallState.Confirmed)
                {
                    throw new InvalidOperationException($"Call {callId} is not connected");
                }
            }
        }

        public static List<SipCallInfo> GetCalls()
        {
            lock (Lock)
            {
                return Calls.Values.ToList();
            }
        }

        private static void SetCallState(int callId, SipCallState state, Func<SipCallInfo, bool> isAllowed)
        {
            SipCallInfo call;
            lock (Lock)
            {
                call = GetCall(callId);
                if (!isAllowed(call))
                {
                    throw new InvalidOperationException($"Call {callId} is {call.State}");
                }

                call.State = state;
            }

            CallStateChanged?.Invoke(call);
        }

        private static SipCallInfo GetCall(int callId)
        {
            return Calls.TryGetValue(callId, out var call) ? call : throw new ArgumentException($"Unknown call {callId}", nameof(callId));
        }

        private static SipAudioDevice FindDevice(string deviceName, Func<SipAudioDevice, bool> hasDirection)
        {
            return AudioDevices.FirstOrDefault(x => x.Name == deviceName && hasDirection(x))
                   ?? throw new ArgumentException($"Unknown audio device {deviceName}", nameof(deviceName));
        }

        private static void EnsureInitialized()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException("The SIP endpoint is not initialized");
            }
        }
    }
}
