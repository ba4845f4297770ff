/*
 * Checks that a call state published on the event service reaches a connected headset, and that
 * the headset's hook switch comes back as an answer action for that call. The test registers the
 * event and user state services in the Splat Locator, adds a device to ConnectedDevices and
 * creates HeadsetService. It then drives the service with AudioStateEvent messages and reads the
 * HeadsetActionEvent it raises through an EventCollector.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jabra.NET.Sdk.Core;
using Jabra.NET.Sdk.Core.Types;
using Jabra.NET.Sdk.Modules.CallControl.Signals;
using NUnit.Framework;
using SolvaRia.Headsets.Headsets;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Headsets;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.Domain.UnitTests
{
    [ TestFixture ]
    public class HeadsetTests
    {
        [ Test ]
        public void TestCallStateReachesHeadsetAndHookButtonAnswersCall()
        {
            // Registered as Bootstrapper does, before HeadsetService resolves them from the Locator.
            var eventService = new EventService( new List<EventType> { EventType.LocalEvent, EventType.Error } );
            Locator.CurrentMutable.RegisterConstant<IEventService>( eventService );
            Locator.CurrentMutable.RegisterConstant<IUciUserStateService>( new UciUserStateService() );
            // Listens for headset actions as PhoneService and SipService do.
            var receiver = new EventCollector( new List<EventTypeFilter> { EventTypeFilter.HardwareEvents }, new List<EventType> { EventType.HeadsetActionEvent } );
            // The collector is registered with the hardware filter and the HeadsetActionEvent
            // type, which is the event the assertions below read.
            eventService.Register( receiver );

            var device = new Device( "headset-test", "Stand-in headset", 0x1234 );
            ConnectedDevices.Add( device );
            var headsetService = new HeadsetService();
            try
            {
                // The device is opened asynchronously; the ringing state is sent until it shows.
                var ringing = new AudioStateEvent { PhoneAudioState = PhoneAudioState.Ringing, PjCallId = 7, PeerNumber = "100" };
                // Each pass enqueues the ringing event again and waits at most 100 ms for the
                // device to ring, so the same event may be sent many times within the 5000 ms
                // limit.
                Assert.IsTrue( SpinWait.SpinUntil( () =>
                {
                    ( (IEventService) eventService ).Enqueue( ringing );
                    return SpinWait.SpinUntil( () => device.CallControl is { IsRinging: true }, 100 );
                }, 5000 ) );
                // The pattern above matched only a non-null CallControl, so it is non-null here;
                // ringing alone must leave the device on hook.
                Assert.IsFalse( device.CallControl!.IsOffHook );

                // Lifting the hook while ringing answers the call that rings.
                device.CallControl.SendSignal( SignalType.HookSwitch, true );
                var action = receiver.Take<HeadsetActionEvent>();
                Assert.AreEqual( HeadsetAction.AnswerCall, action.HeadsetAction );
                // The id 7 is the PjCallId of the ringing event, so the action names the call that
                // rang.
                Assert.AreEqual( 7, action.PjCallId );

                ( (IEventService) eventService ).Enqueue( new AudioStateEvent { PhoneAudioState = PhoneAudioState.Connected, PjCallId = 7 } );
                // Once the call is connected, the device must stop ringing and stay off hook.
                Assert.IsTrue( SpinWait.SpinUntil( () => !device.CallControl.IsRinging && device.CallControl.IsOffHook, 5000 ) );
            }
            finally
            {
                // Runs even when an assertion fails, so the device is not left in ConnectedDevices
                // for other tests.
                headsetService.Dispose();
                ConnectedDevices.Remove( device );
            }
        }

    }
}
