namespace CYTEREN.Utils;

/// <summary>
/// The Windows known folders the program asks NativeUtils.GetKnownFolderPath for.
/// </summary>
public enum KnownFolder
{
    Downloads,
    Windows
}
