/*
 * Reads and writes per-user registry settings for the application: autostart, URL protocol
 * handlers, its role as the Windows IM provider, and a TCP binding. It also reads installed
 * versions from the machine-wide Uninstall key. Most registry access is wrapped so that failures
 * are logged or ignored. The IM provider flow starts in ActivateImProvider, which stores the
 * running flag, has TryActivateImProvider write the Cyteren subkey, and then lets
 * TryRegisterImProvider make Cyteren the DefaultIMApp or restore a previous provider.
 * ProcessUtils.CurrentProcess supplies the process name, path and id used throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Utils;

public static class RegistryUtils
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// Written by ActivateImProvider just before TryActivateImProvider reads it for the
    /// UpAndRunning value.
    /// </summary>
    private static bool _isImProviderUpAndRunning;

    public static void ConfigureAutostart(bool enable)
    {
        //Autostart per Registry-RUN-Element
        try
        {
            // The process name is the Run value name, so enabling and disabling address the same
            // entry.
            var tProcessName = ProcessUtils.CurrentProcess.ProcessName;            
            var tCurrentExeName = ProcessUtils.CurrentProcess.MainModule?.FileName;
            var isAutostartConfigured = IsAutostartConfigured();
            
            // Enabling overwrites the Run entry with the current executable path, which also
            // updates it after the executable moves. Disabling deletes the entry only if one
            // exists, since DeleteValue throws on a missing value.
            if (enable && !string.IsNullOrEmpty(tCurrentExeName))
            {
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Run", tProcessName, tCurrentExeName);
            }
            else if (isAutostartConfigured)
            {
                using var runKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                runKey?.DeleteValue(tProcessName);
            }
        }
        catch (Exception)
        {
            // ignored
        }

        //Autostart per eigenem Registry-Eintrag
        try
        {
            // The app's own Autostart flag is written as DWORD 1 or 0, even if the Run entry step
            // failed.
            Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\CYTEREN\WINAPP", "Autostart", enable ? 1 : 0, RegistryValueKind.DWord);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// Schemes are registered first, then user choices for the shared schemes are cleared. The
    /// cyteren.* schemes get no reset here.
    /// </summary>
    public static void RegisterProtocols()
    {
        RegisterProtocol("callto", "CallTo Protocol", "PHONENUMBER");
        RegisterProtocol("tel", "Tel Protocol", "PHONENUMBER");
        RegisterProtocol("phone", "Phone Protocol", "PHONENUMBER");
        RegisterProtocol("sip", "SIP URI Protocol", "PHONENUMBER");
        
        RegisterProtocol("cyteren.callto", "CallTo Protocol", "PHONENUMBER");
        RegisterProtocol("neonapp", "NEON Videomeeting Protocol", "NEONURL");
        RegisterProtocol("cyteren.neonapp", "NEON Videomeeting Protocol", "NEONURL");
        
        ResetProtocolAssociationUserChoice("callto", "CallTo Protocol");
        ResetProtocolAssociationUserChoice("tel", "Tel Protocol");
        ResetProtocolAssociationUserChoice("phone", "Phone Protocol");
        ResetProtocolAssociationUserChoice("sip", "SIP URI Protocol");
        ResetProtocolAssociationUserChoice("neonapp", "NEON Videomeeting Protocol");
    }

    /// <summary>
    /// Teilt dem System per Registry mit, ob NEON der IM-Provider ist bzw. sein sollte.
    /// </summary>
    public static void ActivateImProvider(bool isUpAndRunning, bool isImProviderActivated)
    {
        // Stored first because TryActivateImProvider reads this field instead of taking a
        // parameter.
        _isImProviderUpAndRunning = isUpAndRunning;
        // TryActivateImProvider returns false only when the Cyteren key could not be created. An
        // exception still yields true, so registration goes ahead.
        if (!TryActivateImProvider())
        {
            return;
        }

        TryRegisterImProvider(isUpAndRunning, isImProviderActivated);
    }
    
    public static string? GetImProvider()
    {
        try
        {
            // CreateSubKey creates the IM Providers key when it is absent. A missing or non-string
            // DefaultImApp gives null.
            using var imProvidersRegKey = Registry.CurrentUser.CreateSubKey(@"Software\IM Providers");
            var imProvider = imProvidersRegKey?.GetValue("DefaultImApp") as string;
            return imProvider;
        }
        catch (System.Exception)
        {
            // ignored
        }

        return null;
    }

    public static string GetImProviderName()
    {
        var imProvider = GetImProvider();
        // Falls back to the raw provider id when no FriendlyName is found, so the result is null
        // only when GetImProvider returned null.
        var imProviderName = imProvider;
        
        try
        {
            const string targetCuKey = @"Software\IM Providers";
            // The friendly name is read from the machine-wide key, while the provider id comes
            // from the current user's key.
            using var imProvidersRegKey = Registry.LocalMachine.OpenSubKey(targetCuKey + "\\" + imProvider);
            if (imProvidersRegKey is not null)
            {
                imProviderName = imProvidersRegKey.GetValue("FriendlyName") as string;
            }

            if (string.IsNullOrEmpty(imProviderName))
            {
                imProviderName = imProvider;
            }
        }
        catch
        {
            //ignored
        }

        return imProviderName;
    }
    
    public static string GetVersionFromUninstallRegistryEntry(string subKeyDisplayName)
    {
        // Searches the 64-bit Uninstall key, or the default view if that cannot be opened, for the
        // first subkey whose DisplayName exactly equals subKeyDisplayName. It returns that
        // subkey's DisplayVersion.
        var version = string.Empty;
        using var baseKey = GetBaseKey();
        using var subKey = GetUninstallKey(baseKey);

        try
        {
            foreach (var subKeyName in subKey.GetSubKeyNames())
            {
                using var registryKey = subKey.OpenSubKey(subKeyName);
                if (registryKey is null)
                {
                    // A subkey that cannot be opened ends the search with an empty result; the
                    // remaining subkeys are not tried.
                    return version;
                }
                // Ordinal, case-sensitive comparison. A missing DisplayVersion yields an empty
                // string.
                if (registryKey.GetValueNames().Contains("DisplayName") && (registryKey.GetValue("DisplayName", "") as string)!.Equals(subKeyDisplayName))
                {
                    return (registryKey.GetValue("DisplayVersion", "") as string)!;
                }
            }
        }
        catch (Exception ex)
        {
            // Errors, including a missing Uninstall key, are logged and leave the result empty.
            Logger.Error(ex);
        }

        return version;
    }
    
    public static RegistryKey? GetBaseKey()
    {
        RegistryKey? registryKey = null;
        try
        {
            // The 64-bit view is requested explicitly so a 32-bit process still sees 64-bit
            // installations. The default view is the fallback, and null is returned if both
            // attempts fail.
            registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        if (registryKey is null)
        {
            try
            {
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        return registryKey;
    }

    public static void WriteWcfTcpBinding(string tcpBindingUri, bool upAndRunning)
    {
        // Publishes the TCP endpoint and a running flag as DWORD 1 or 0 in the same WINAPP key
        // that holds the Autostart flag.
        Logger.Info($"TCP: {tcpBindingUri}, running: {upAndRunning}");

        try
        {
            const string targetCuKey = @"SOFTWARE\CYTEREN\WINAPP";
            using var registryKey = Registry.CurrentUser.CreateSubKey(targetCuKey);
            if (registryKey is null)
            {
                return;
            }
            
            registryKey.SetValue("TcpBinding", tcpBindingUri, RegistryValueKind.String);
            registryKey.SetValue("UpAndRunning", upAndRunning ? 1 : 0, RegistryValueKind.DWord);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }
    }

  private static bool IsAutostartConfigured()
    {
        try
        {
            // Configured means the Run entry for the current process name exists and is non-empty.
            // A missing Run key makes GetValue return null, and any exception also yields false.
            var name = ProcessUtils.CurrentProcess.ProcessName;

            const string subKey = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run";
            var value = (string)Registry.GetValue(subKey, name, string.Empty);
            return !string.IsNullOrEmpty(value);
        }
        catch (Exception)
        {
        }

        return false;
    }

    private static void ResetProtocolAssociationUserChoice(string name, string friendlyName)
    {
        var subKeysToReset = new List<string>
        {
            @"Shell\Associations",
            @"Roaming\OpenWith"
        };
        // Each scheme is cleared in both UserChoice locations; for example, tel gives
        // Software\Microsoft\Windows\Shell\Associations\UrlAssociations\tel\UserChoice. A location
        // that does not exist is skipped.
        foreach (var regPath in subKeysToReset.Select(subKeyPart => $@"Software\Microsoft\Windows\{subKeyPart}\UrlAssociations\{name}\UserChoice"))
        {
            try
            {
                using var regKey = Registry.CurrentUser.OpenSubKey(regPath, true);
                
                if (regKey is null)
                {
                    continue;
                }
                
                // Checked before any deletion, so the result reflects the key as it was opened.
                var hasHash = HasHash();
                bool HasHash()
                {
                    try
                    {
                        var valueNames = regKey.GetValueNames();
                        if (valueNames.Length != 0 && valueNames.Contains("Hash"))
                        {
                            return true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Error(ex);
                    }

                    return false;
                }

                void TryDeleteValues()
                {
                    try
                    {
                        var progId = regKey.GetValue("ProgId") as string;
                        // A missing or empty ProgId leaves the key untouched.
                        if (string.IsNullOrEmpty(progId))
                        {
                            return;
                        }

                        // A choice already pointing at cyteren.callto or cyteren.neonapp is left
                        // alone. These names match the Software\Classes keys written by
                        // RegisterProtocol.
                        if (new HashSet<string>
                            {
                                "cyteren.callto",
                                "cyteren.neonapp"
                            }.Contains(progId))
                        {
                            return;
                        }

                        // Removing ProgId drops the user's chosen handler for the scheme. Hash is
                        // deleted only afterwards, and only when it was present, because
                        // DeleteValue throws on a missing name.
                        regKey.DeleteValue("ProgId");

                        if (!hasHash)
                        {
                            return;
                        }

                        regKey.DeleteValue("Hash");
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }

                TryDeleteValues();
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
            }
        }

        // Deletes the scheme's FileExts subtree unless its OpenWithProgids already lists
        // friendlyName. Nothing is deleted when that list is missing or empty.
        void DeleteOpenWith()
        {
            try
            {
                using var openWithKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts", true);
                using var val = openWithKey?.OpenSubKey(name, true);
                using var openWithProgIds = val?.OpenSubKey(@"OpenWithProgids", true);
                var valueNames = openWithProgIds?.GetValueNames();

                if (valueNames is null || valueNames.Length == 0)
                {
                    return;
                }

                if (valueNames.Contains(friendlyName))
                {
                    return;
                }

                openWithKey!.DeleteSubKeyTree(name, false);
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
            }
        }
        // Runs once per scheme, after both UserChoice locations have been handled.
        DeleteOpenWith();
    }

    private static void RegisterProtocol(string name, string friendlyName, string identifier)
    {
        try
        {
            // The quoted executable path is used for both the icon, as resource index 0, and the
            // open command.
            var exe = StringExtensions.Quote(Environment.ProcessPath!);
            var commandIcon = $"{exe},0";
            // For tel, the command is the quoted executable directly followed by
            // /PHONENUMBER="%1", with %1 replaced by the clicked URL.
            var command = $"{exe}/{identifier}=\"%1\"";

            // Keys go under the current user's Software\Classes, so only that user's scheme
            // handlers change.
            using var cuKey = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + name);
            using var cuIcon = cuKey?.CreateSubKey("DefaultIcon");
            using var cuShell = cuKey?.CreateSubKey("shell");
            using var cuOpen = cuShell?.CreateSubKey("open");
            using var cuCommand = cuOpen?.CreateSubKey("command");

            cuKey?.SetValue(string.Empty, "URL:" + friendlyName);
            if (cuKey == null)
            {
            }
            else
            {
                // The empty URL Protocol value marks the class as a URL scheme handler.
                cuKey.SetValue("URL Protocol", string.Empty);
            }

            cuIcon?.SetValue(string.Empty, commandIcon);
            cuCommand?.SetValue(string.Empty, command);
        }
        catch (System.Exception ex)
        {
            Logger.Error(ex);
        }
    }

    private static bool TryActivateImProvider()
    {
        try
        {
            // Writes UpAndRunning as 2 or 0 and the current process id under the Cyteren provider
            // key.
            var pid = ProcessUtils.CurrentProcess.Id;
            
            const string targetCuKey = @"Software\IM Providers\Cyteren";
            using var imProvidersRegKey = Registry.CurrentUser.CreateSubKey(targetCuKey);
            if (imProvidersRegKey is null)
            {
                return false;
            }
            imProvidersRegKey.SetValue("UpAndRunning", _isImProviderUpAndRunning ? 2 : 0, RegistryValueKind.DWord);
            imProvidersRegKey.SetValue("ProcessId", pid, RegistryValueKind.DWord);

            return true;
        }
        catch (System.Exception ex)
        {
            Logger.Error(ex);
        }
        
        return true;
    }
    
    private static bool TryRegisterImProvider(bool isUpAndRunning, bool isImProviderActivated)
    {
        try
        {
            const string targetCuKey = @"Software\IM Providers";
            using var imProvidersRegKey = Registry.CurrentUser.CreateSubKey(targetCuKey);
            if (imProvidersRegKey is null)
            {
                return false;
            }

            // A missing DefaultImApp gives null, which RegisterImProvider handles as having no
            // current provider.
            var imProvider = (string)imProvidersRegKey.GetValue("DefaultImApp");
            // When activated, this registers. When deactivated and currently set to Cyteren, the
            // previous provider is restored. Otherwise nothing changes.
            if (isImProviderActivated)
            {
                RegisterImProvider(imProvider, imProvidersRegKey, isUpAndRunning);
            }
            else if (imProvider == "Cyteren")
            {
                UnregisterImProvider(imProvidersRegKey);
            }
            else
            {
                // Reached only when deactivated while another provider is the default;
                // ActivateImProvider ignores the result.
                return false;
            }
        }
        catch (System.Exception ex)
        {
            Logger.Error(ex);
        }

        return true;
    }

    private static void RegisterImProvider(string imProvider, RegistryKey imProvidersRegKey, bool isUpAndRunning)
    {
        // With no current provider, Cyteren becomes the default with an empty fallback.
        if (string.IsNullOrEmpty(imProvider))
        {
            imProvidersRegKey.SetValue("DefaultIMAppFallback", "");
            imProvidersRegKey.SetValue("DefaultIMApp", "Cyteren", RegistryValueKind.String);
            return;
        }
        
        // Another provider is saved as fallback only while running. If Cyteren is already the
        // default, nothing is written.
        if (imProvider != "Cyteren" && isUpAndRunning)
        {
            imProvidersRegKey.SetValue("DefaultIMAppFallback", imProvider);
            imProvidersRegKey.SetValue("DefaultIMApp", "Cyteren", RegistryValueKind.String);
        }
    }
    
    private static void UnregisterImProvider(RegistryKey imProvidersRegKey)
    {
        // The fallback is read before DefaultIMApp is rewritten, and it is deleted only after that
        // write.
        var imAppFallback = (string)imProvidersRegKey.GetValue("DefaultIMAppFallback");
        var hasConfiguredImAppFallback = imAppFallback is not null;
        
        SetNativeImProvider(imAppFallback, imProvidersRegKey);
        RemoveImProviderFallback(hasConfiguredImAppFallback, imProvidersRegKey);
    }

    private static void SetNativeImProvider(string nativeImProvider, RegistryKey imProvidersRegKey)
    {
        if (string.IsNullOrEmpty(nativeImProvider))
        {
            // An empty or missing fallback, such as the empty string written by
            // RegisterImProvider, triggers detection of an installed provider.
            nativeImProvider = GetNativeImProvider(imProvidersRegKey);
        }     
        
        // Can write an empty string when detection finds nothing.
        imProvidersRegKey.SetValue("DefaultIMApp", nativeImProvider, RegistryValueKind.String);
    }

    private static void RemoveImProviderFallback(bool hasConfiguredImAppFallback, RegistryKey imProvidersRegKey)
    {
        if (!hasConfiguredImAppFallback)
        {
            return;
        }

        // Only reached when the value existed, since DeleteValue throws on a missing name.
        imProvidersRegKey.DeleteValue("DefaultIMAppFallback");
    }

    /// <summary>
    /// The first running non-Cyteren subkey wins. Otherwise Lync, Skype and Communicator are tried
    /// in that order. Returns empty when none is found.
    /// </summary>
    private static string GetNativeImProvider(RegistryKey imProvidersRegKey)
    {
        var nativeImProvider = string.Empty;
        try
        {
            var imProvidersSubKeys = imProvidersRegKey.GetSubKeyNames();

            foreach (var imProvidersSubKey in imProvidersSubKeys)
            {
                // The own key is skipped so that deactivation never picks Cyteren again.
                if (imProvidersSubKey == "Cyteren")
                {
                    continue;
                }

                try
                {
                    using var imProviderKey = imProvidersRegKey.OpenSubKey(imProvidersSubKey);
                    if (imProviderKey is null)
                    {
                        continue;
                    }
                    
                    // UpAndRunning is cast to int. A provider with 0 or no value is skipped, and a
                    // non-integer value throws and is skipped by the inner catch.
                    if ((int)imProviderKey.GetValue("UpAndRunning", 0) == 0)
                    {
                        continue;
                    }

                    nativeImProvider = imProvidersSubKey;
                    break;
                }
                catch (System.Exception)
                {
                }
            }

            // These names are only tested for presence; their running state is not checked.
            if (string.IsNullOrEmpty(nativeImProvider))
            {
                if (imProvidersSubKeys.Contains("Lync"))
                {
                    nativeImProvider = "Lync";
                }
                else if (imProvidersSubKeys.Contains("Skype"))
                {
                    nativeImProvider = "Skype";
                }
                else if (imProvidersSubKeys.Contains("Communicator"))
                {
                    nativeImProvider = "Communicator";
                }
            }
        }
        catch (System.Exception)
        {
        }

        return nativeImProvider;
    }
    
    private static RegistryKey? GetUninstallKey(RegistryKey? baseKey)
    {
        // Null when baseKey is null or the Uninstall key does not exist.
        return baseKey?.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
    }
}
