/*
 * Checks how AudioDevice.MergeConfiguredAndAvailableDevices combines a list of configured device
 * names with the devices that are currently plugged in. Each test builds the inputs, calls the
 * merge once, and then asserts on the returned list: its count, the order of its entries, the
 * IsPluggedIn flag, and the localized friendly names of the two wave mapper entries. The tests
 * also pass null for either input and for both, and each case must return a list rather than
 * throw.
 */
using System.Collections.Generic;
using NUnit.Framework;
using CYTEREN.Domain.Models.Audio;
using CYTEREN.Localization;

namespace CYTEREN.Domain.UnitTests
{
    [ TestFixture ]
    public class AudioDeviceTests
    {
        #region Methods

        [ Test ]
        public void MergeAudioDeviceListsTest()
        {
            List<AudioDevice> plugedInDevices = new List<AudioDevice>
            {
                new AudioDevice( "Wave mapper communication", "-1" ),
                new AudioDevice( "Wave mapper", "-1" ),
                new AudioDevice( "Epos", "45" ),
                new AudioDevice( "Gigaset", "46" )
            };

            // Five configured names meet four plugged-in devices, and three of the names appear in
            // both lists, so the result has 5 + 1 = 6 entries. Configured names come first in
            // their own order, and Gigaset, which is plugged in but not configured, is appended
            // last.
            var result = AudioDevice.MergeConfiguredAndAvailableDevices( 
                new List<string>()
                    { "Jabra", "Poly", "Epos", "Wave mapper communication", "Wave mapper" }, 
                plugedInDevices );

            Assert.AreEqual( 6, result.Count );
            Assert.AreEqual( "Jabra", result[ 0 ].Name );
            Assert.AreEqual( false, result[ 0 ].IsPluggedIn );
            Assert.AreEqual( "Poly", result[ 1 ].Name );
            Assert.AreEqual( false, result[ 1 ].IsPluggedIn );
            Assert.AreEqual( "Epos", result[ 2 ].Name );
            Assert.AreEqual( true, result[ 2 ].IsPluggedIn );
            Assert.AreEqual( "Wave mapper communication", result[ 3 ].Name );
            Assert.AreEqual( true, result[ 3 ].IsPluggedIn );
            // The two wave mapper entries get the localized Windows default names as FriendlyName,
            // while their Name stays the raw device name.
            Assert.AreEqual( LocalizationResource.SoundDeviceWindowsDefaultCommunicationDevice, result[ 3 ].FriendlyName );
            Assert.AreEqual( "Wave mapper", result[ 4 ].Name );
            Assert.AreEqual( true, result[ 4 ].IsPluggedIn );
            Assert.AreEqual( LocalizationResource.SoundDeviceWindowsDefault, result[ 4 ].FriendlyName );
            Assert.AreEqual( "Gigaset", result[ 5 ].Name );
            Assert.AreEqual( true, result[ 5 ].IsPluggedIn );
        }
        
        [ Test ]
        public void MergeAudioDeviceListsNoPluggedInDevicesTest()
        {            
            // A null plugged-in list counts as empty, so each configured name still appears once.
            var result = AudioDevice.MergeConfiguredAndAvailableDevices( 
                new List<string>()
                { "Epos", "Wave mapper communication", "Wave mapper" }, 
                null );

            Assert.AreEqual( 3, result.Count );
        }
        
        [ Test ]
        public void MergeAudioDeviceListsNoConfiguredDevicesTest()
        {
            List<AudioDevice> plugedInDevices = new List<AudioDevice>
            {
                new AudioDevice( "Wave mapper communication", "-1" ),
                new AudioDevice( "Wave mapper", "-1" ),
                new AudioDevice( "Epos", "45" ),
                new AudioDevice( "Gigaset", "46" )
            };

            var result = AudioDevice.MergeConfiguredAndAvailableDevices( 
                null, 
                plugedInDevices );

            Assert.AreEqual( 4, result.Count );
        }
        
        [ Test ]            
        public void MergeAudioDeviceListsNoDevicesTest()
        {            
            // With both inputs null the merge returns an empty list rather than null, since Count
            // is read directly from the result.
            var result = AudioDevice.MergeConfiguredAndAvailableDevices( 
                null, 
                null );

            Assert.AreEqual( 0, result.Count );
        }
        
        #endregion
    }
}
