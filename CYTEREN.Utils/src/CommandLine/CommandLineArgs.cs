namespace CYTEREN.Utils.CommandLine;

/// <summary>
/// What the program was started with: one of the derived argument sets.
/// </summary>
public abstract class CommandLineArgs
{
}
