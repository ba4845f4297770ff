using NUnit.Framework;
using SolvaRia.BusyLight;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Various;

namespace CYTEREN.Domain.UnitTests
{
    [ TestFixture ]
    public class BusyLightTests
    {
        [ Test ]
        public void TestCombinedBusyLightState()
        {
            // Busy light should signal 'busy' when currently in a call, independent of the user state.
            Assert.AreEqual( BusyLightMode.Busy, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.CONNECTED, TelephonyUserState.standard, true ) );                
            // A connected call gives Busy whatever the user state, and the flag has no effect in
            // this case.
            Assert.AreEqual( BusyLightMode.Busy, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.CONNECTED, TelephonyUserState.standard, false ) );                
            Assert.AreEqual( BusyLightMode.Busy, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.CONNECTED, TelephonyUserState.away, false ) );                
            Assert.AreEqual( BusyLightMode.Busy, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.CONNECTED, TelephonyUserState.busy, false ) ); 
            Assert.AreEqual( BusyLightMode.Busy, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.CONNECTED, TelephonyUserState.off, false ) );             
            
            // Busy light should signal 'Online' when not in a call and user state is 'standard'.
            Assert.AreEqual( BusyLightMode.Online, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.IDLE, TelephonyUserState.standard, false ) );                
            // NULL audio state counts as not in a call, the same as IDLE.
            Assert.AreEqual( BusyLightMode.Online,  
                BusyLightService.CombinedBusyLightState( PhoneAudioState.NULL, TelephonyUserState.standard, false ) );                
          
            // Busy light should signal 'Away' when not in a call and user state is 'away'.
            Assert.AreEqual( BusyLightMode.Away, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.IDLE, TelephonyUserState.away, false ) );                
            Assert.AreEqual( BusyLightMode.Away, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.NULL, TelephonyUserState.away, false ) );                
         
            // Busy light should signal 'do-not-disturb' when not in a call and user state is 'do not disturb'.
            Assert.AreEqual( BusyLightMode.DoNotDisturb, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.IDLE, TelephonyUserState.do_not_disturb, false ) );                
            // Do not disturb is checked as its own mode, separate from busy.
            Assert.AreEqual( BusyLightMode.DoNotDisturb, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.NULL, TelephonyUserState.do_not_disturb, false ) );                
            
            // Busy light should signal 'on the phone' when idle and user state is 'busy'.
            Assert.AreEqual( BusyLightMode.OnThePhone,
                BusyLightService.CombinedBusyLightState( PhoneAudioState.IDLE, TelephonyUserState.busy, false ) );                

            // Busy light should signal 'Disconnected' when without audio state, user state is 'busy' and the flag is set.
            Assert.AreEqual( BusyLightMode.Disconnected, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.NULL, TelephonyUserState.busy, true ) );

            // Busy light should signal 'Offline' when not in a call and user state is 'off'.
            Assert.AreEqual( BusyLightMode.Offline, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.IDLE, TelephonyUserState.off, false ) );                
            // The off user state gives Offline even with the flag set, so off is checked before
            // the flag.
            Assert.AreEqual( BusyLightMode.Offline, 
                BusyLightService.CombinedBusyLightState( PhoneAudioState.NULL, TelephonyUserState.off, true ) );
        }
    }
}
