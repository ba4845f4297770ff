namespace CYTEREN.Utils.CommandLine;

/// <summary>
/// A number to call (/PHONENUMBER="tel:...", from the callto, tel, phone and sip links) and/or a
/// video meeting to join (/NEONURL="neonapp://...").
/// </summary>
public class CommonCommandLineArgs : CommandLineArgs
{
    public string? PhoneNumber { get; init; }

    public string? NeonMeetingId { get; init; }
}
