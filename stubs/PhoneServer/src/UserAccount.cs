// Plain stand-in for the phone server: one account of its users file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PhoneServer;

/// <summary>An account that the stand-in knows: login id, password, display name and internal number.</summary>
public sealed record UserAccount(string LoginId, string Password, string Name, string Number)
{
    /// <summary>The accounts of a users file: one a line, "login id;password;name;internal number"; lines starting with # are comments.</summary>
    public static List<UserAccount> Load(string path) =>
        File.ReadAllLines(path)
            .Where(line => line.Trim().Length > 0 && !line.StartsWith('#'))
            .Select(line => line.Split(';'))
            .Select(parts => new UserAccount(parts[0].Trim(), parts[1].Trim(), parts[2].Trim(), parts[3].Trim()))
            .ToList();
}
