// Plain stand-in for the phone server: the console start.
namespace PhoneServer;

public static class Program
{
    public static int Main(string[] args) => 0;
}
