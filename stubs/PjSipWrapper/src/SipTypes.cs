// Stand-in for the SIP user agent engine (a pjsip/pjsua wrapper): the account, call, registration and audio device records it reports.
using System.Collections.Generic;

namespace PjSipWrapper
{
    public enum SipCallState
    {
        Incoming,
        Confirmed,
        LocalHold,
        Disconnected
    }

    public class SipAudioDevice
    {
        public SipAudioDevice(int id, string name, int inputCount, int outputCount)
        {
            Id = id;
            Name = name;
            InputCount = inputCount;
            OutputCount = outputCount;
        }

        public int Id { get; }
        public string Name { get; }
        public int InputCount { get; }
        public int OutputCount { get; }
    }

    public class SipAccountInfo
    {
        public SipAccountInfo(int accountId, string sipUri, string registrarUri, string userName, string realm)
        {
            AccountId = accountId;
            SipUri = sipUri;
            RegistrarUri = registrarUri;
            UserName = userName;
            Realm = realm;
        }

        public int AccountId { get; }
        public string SipUri { get; }
        public string RegistrarUri { get; }
        public string UserName { get; }
        public string Realm { get; }
    }

    public class SipRegistrationInfo
    {
        public SipRegistrationInfo(int accountId, bool isRegistered, int statusCode, string statusText)
        {
            AccountId = accountId;
            IsRegistered = isRegistered;
            StatusCode = statusCode;
            StatusText = statusText;
        }

        public int AccountId { get; }
        public bool IsRegistered { get; }
        public int StatusCode { get; }
        public string StatusText { get; }
    }

    public class SipCallInfo
    {
        public SipCallInfo(int callId, int accountId, string sipCallId, string remoteUri, IDictionary<string, string> headers)
        {
            CallId = callId;
            AccountId = accountId;
            SipCallId = sipCallId;
            RemoteUri = remoteUri;
            Headers = headers;
        }

        public int CallId { get; }
        public int AccountId { get; }
        public string SipCallId { get; }
        public string RemoteUri { get; }

        /// <summary>
        /// The headers of the INVITE, by name without regard to case.
        /// </summary>
        public IDictionary<string, string> Headers { get; }

        public SipCallState State { get; internal set; } = SipCallState.Incoming;
    }
}
