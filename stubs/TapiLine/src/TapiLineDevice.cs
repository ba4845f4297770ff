// Stand-in for the TAPI line device that the program offers to TAPI applications (Windows Telephony): calls kept in memory, requests handed in by a host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TapiLine
{
    public enum TapiCallState
    {
        Offering,
        Dialing,
        Ringback,
        Connected,
        OnHold,
        Idle
    }

    public class TapiCallInfo
    {
        public TapiCallInfo(string callId, TapiCallState state, bool isOutbound, string callerId, string callerIdName)
        {
            CallId = callId;
            State = state;
            IsOutbound = isOutbound;
            CallerId = callerId;
            CallerIdName = callerIdName;
        }

        public string CallId { get; }
        public TapiCallState State { get; }
        public bool IsOutbound { get; }
        public string CallerId { get; }
        public string CallerIdName { get; }
    }

    /// <summary>
    /// The one line of the process. ReportCall tells the TAPI applications about a call; a call
    /// reported as Idle is gone.
    /// </summary>
    public static class TapiLineDevice
    {
        private static readonly object Lock = new object();
        private static readonly Dictionary<string, TapiCallInfo> Calls = new Dictionary<string, TapiCallInfo>();

        public static int LogLevel { get; set; } = 3;

        /// <summary>
        /// A TAPI application dials a number (lineMakeCall).
        /// </summary>
        public static event Action<string>? MakeCallRequested;

        /// <summary>
        /// A TAPI application answers a call (lineAnswer).
        /// </summary>
        public static event Action<string>? AnswerCallRequested;

        /// <summary>
        /// A TAPI application hangs up a call (lineDrop).
        /// </summary>
        public static event Action<string>? DropCallRequested;

        public static void ReportCall(TapiCallInfo call)
        {
            lock (Lock)
            {
                if (call.State == TapiCallState.Idle)
                {
                    Calls.Remove(call.CallId);
                }
                else
                {
                    Calls[call.CallId] = call;
                }
            }
        }

        public static List<TapiCallInfo> GetCalls()
        {
            lock (Lock)
            {
                return Calls.Values.ToList();
            }
        }

        public static void RequestMakeCall(string number)
        {
            MakeCallRequested?.Invoke(number);
        }

        public static void RequestAnswerCall(string callId)
        {
            RequireCall(callId);
            AnswerCallRequested?.Invoke(callId);
        }

        public static void RequestDropCall(string callId)
        {
            RequireCall(callId);
            DropCallRequested?.Invoke(callId);
        }

        private static void RequireCall(string callId)
        {
            lock (Lock)
            {
                if (!Calls.ContainsKey(callId))
                {
                    throw new ArgumentException($"Unknown call {callId}", nameof(callId));
                }
            }
        }
    }
}
