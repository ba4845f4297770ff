using System.Security;

namespace CYTEREN.Domain.Models;

/// <summary>
/// What a login needs: the server, the account and how the phone is used. A login id with '@'
/// is an Active Directory login; LoginId then gives only the part before the '@'.
/// </summary>
public class ConnectionSettings
{
    private string? _loginId;

    public string? NetworkHost { get; set; }

    public string? LoginId
    {
        get => IsActiveDirectoryLogin ? _loginId!.Substring(0, _loginId.IndexOf('@')) : _loginId;
        set => _loginId = value;
    }

    public bool IsActiveDirectoryLogin => _loginId?.Contains('@') ?? false;

    public SecureString? Password { get; set; }

    public bool UseSoftPhone { get; set; }

    public int UciPort { get; set; }

    public string? ManualWebPortOverride { get; set; }
}
