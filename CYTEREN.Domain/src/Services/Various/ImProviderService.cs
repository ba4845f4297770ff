using Microsoft.Win32;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Services.Various.Interfaces;

namespace CYTEREN.Domain.Services.Various;

/// <summary>
/// Writes the entries of the IM provider under HKCU\Software\IM Providers\Cyteren by which Office
/// finds the provider's process; whether the program is the default provider and whether it runs
/// is written by RegistryUtils.ActivateImProvider. The provider's COM server, through which Office
/// asks for the sign-in address and the presence, is not part of this program.
/// </summary>
public class ImProviderService : IImProviderService
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
    private const string ImProviderKey = @"Software\IM Providers\Cyteren";
    private const string FriendlyName = "Cyteren";

    public string SignInAddress { get; }

    public ImProviderService(string? networkHost, string? loginId)
    {
        SignInAddress = string.IsNullOrEmpty(loginId) || string.IsNullOrEmpty(networkHost)
            ? loginId ?? string.Empty
            : $"{loginId}@{networkHost}";

        if (!OperatingSystem.IsWindows())
        {
            return;
        }

        try
        {
            using var imProviderKey = Registry.CurrentUser.CreateSubKey(ImProviderKey);
            imProviderKey.SetValue("FriendlyName", FriendlyName, RegistryValueKind.String);
            imProviderKey.SetValue("ProcessName", Path.GetFileName(Environment.ProcessPath ?? string.Empty), RegistryValueKind.String);
            Logger.Info($"IM provider registered for {SignInAddress}");
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }
    }
}
