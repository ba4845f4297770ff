// Plain stand-in for the phone server: one account of its users file.
namespace PhoneServer;

/// <summary>An account that the stand-in knows: login id, password, display name and internal number.</summary>
public sealed record UserAccount(string LoginId, string Password, string Name, string Number);
