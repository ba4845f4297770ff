// Plain stand-in for the phone server: the console start.
using System;
using System.Linq;

namespace PhoneServer;

/// <summary>
/// dotnet run --project stubs/PhoneServer [--address 127.0.0.1] [--uci-port 5222] [--web-port 18080] [--users file]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string Option(string name, string value)
        {
            int index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : value;
        }

        string usersFile = Option("--users", PhoneServerHost.DefaultUsersFile);
        var users = UserAccount.Load(usersFile);
        using var host = new PhoneServerHost(Option("--address", "127.0.0.1"), int.Parse(Option("--uci-port", "5222")),
                                             int.Parse(Option("--web-port", "18080")), users, Console.Out);
        host.Start();
        Console.WriteLine($"Users from {usersFile}: " + string.Join(", ", users.Select(u => $"{u.LoginId} {u.Name} ({u.Number})")));
        Console.WriteLine("Enter ends the stand-in.");
        Console.ReadLine();
        return 0;
    }
}
