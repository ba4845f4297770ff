using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Phone;

/// <summary>
/// What the soft phone needs to register at the phone server's SIP registrar.
/// </summary>
public class UciSoftPhoneConfiguration
{
    public string SipUserId { get; }
    public string SipPassword { get; }
    public string Realm { get; }
    public int SipPort { get; }

    public UciSoftPhoneConfiguration(SoftPhoneConfig softPhoneConfig)
    {
        SipUserId = softPhoneConfig.getSipUserId() ?? string.Empty;
        SipPassword = softPhoneConfig.getSipPassword() ?? string.Empty;
        Realm = softPhoneConfig.getRealm() ?? string.Empty;
        SipPort = softPhoneConfig.getSipPort();
    }
}
