namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// The program as instant messaging provider of Windows and Office: it names itself and the
/// user's sign-in address to them.
/// </summary>
public interface IImProviderService
{
    /// <summary>
    /// The user's address as the IM provider gives it: login id at network host.
    /// </summary>
    string SignInAddress { get; }
}
