/*
 * Checks the input rules that UciConnectionService.ValidateConnectionSettings enforces on
 * ConnectionSettings. It also checks how the LoginId property treats a value containing "@" and
 * how ParseServerVersion reads a server version string. Each invalid settings case must raise
 * ArgumentException, while an unparseable version string yields null instead of throwing.
 */
using System;
using NUnit.Framework;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Services.Uci;

namespace CYTEREN.Domain.UnitTests
{
    [ TestFixture ]
    public class ConnectionSettingsTests
    {
        #region Methods

        [ Test ]
        public void TestMethodConnectionSettingsUndefined()
        {
            // Assert.Throws requires the exact exception type, so a null settings object must
            // raise plain ArgumentException and not a subclass such as ArgumentNullException.
            Assert.Throws<ArgumentException>( () => UciConnectionService.ValidateConnectionSettings( null ) );
        }
        
        [ Test ]
        public void TestMethodNegativeUciPort()
        {
            ConnectionSettings connectionSettings = new ConnectionSettings { NetworkHost = "192.168.47.100", LoginId = "0001", UciPort = -1 };            
            Assert.Throws<ArgumentException>( () => UciConnectionService.ValidateConnectionSettings( connectionSettings ) );
        }

        [ Test ]
        public void TestMethodUciPortOutOfRange()
        {
            // 65536 is one past 65535, the largest 16-bit port number, so this test checks the
            // upper bound just as the case above checks the lower one.
            ConnectionSettings connectionSettings = new ConnectionSettings { NetworkHost = "192.168.47.100", LoginId = "0001", UciPort = 65536 };            
            Assert.Throws<ArgumentException>( () => UciConnectionService.ValidateConnectionSettings( connectionSettings ) );            
        }
        
        [ Test ]
        public void TestMethodNetworkHostMissing()
        {
            ConnectionSettings connectionSettings = new ConnectionSettings { NetworkHost = "", LoginId = "0001", UciPort = 0 };
            Assert.Throws<ArgumentException>( () => UciConnectionService.ValidateConnectionSettings( connectionSettings ) );
        }
        
        [ Test ]
        public void TestMethodLoginIdMissing()
        {
            ConnectionSettings connectionSettings = new ConnectionSettings { NetworkHost = "192.168.47.100", LoginId = "", UciPort = 0 };            
            Assert.Throws<ArgumentException>( () => UciConnectionService.ValidateConnectionSettings( connectionSettings ) );            
        }
        
        [ Test ]
        public void TestMethodNumericalLoginId()
        {
            ConnectionSettings connectionSettings = new ConnectionSettings { NetworkHost = "192.168.47.100", LoginId = "012345", UciPort = 0 };            
            // A purely numeric id is kept unchanged, leading zero included, and does not count as
            // an Active Directory login.
            Assert.AreEqual( "012345", connectionSettings.LoginId );          
            Assert.IsFalse( connectionSettings.IsActiveDirectoryLogin );          
        }

        [ Test ]
        public void TestMethodNumericalActiveDirectoryLoginId()
        {
            ConnectionSettings connectionSettings = new ConnectionSettings { NetworkHost = "192.168.47.100", LoginId = "test@test", UciPort = 0 };            
            // When the id contains "@", the getter returns only the part before it, here "test",
            // and the login is flagged as Active Directory.
            Assert.AreEqual( "test", connectionSettings.LoginId );          
            Assert.IsTrue( connectionSettings.IsActiveDirectoryLogin );          
        }

        [ Test ]
        public void ParseValidServerVersion()
        {
            Assert.AreEqual( new Version( 7, 2, 1, 42 ), UciConnectionService.ParseServerVersion( @"7.2.1.42" ) );
            // Only the first four numeric parts form the Version, and a fifth segment after them
            // is ignored rather than causing a failure.
            Assert.AreEqual( new Version( 7, 2, 1, 42 ), UciConnectionService.ParseServerVersion( @"7.2.1.42.20220129_014204" ) );
        }
        
        [ Test ]
        public void ParseInvalidValidServerVersion()
        {
            Assert.AreEqual( null, UciConnectionService.ParseServerVersion( "" ) );
            // Three parts are too few and commas are not accepted as separators, so these strings,
            // like the empty one, give null.
            Assert.AreEqual( null, UciConnectionService.ParseServerVersion( @"7.2.1" ) );
            Assert.AreEqual( null, UciConnectionService.ParseServerVersion( @"7,2,1,42" ) );
        }
        #endregion
    }
}
