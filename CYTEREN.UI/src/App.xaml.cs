/*
 * Runs a single instance of the desktop app and manages its startup, login and shutdown. A named
 * mutex decides which instance is first; a later instance forwards its command-line arguments to
 * the running window and exits. The first instance loads settings, builds the service resolver,
 * applies saved settings to the audio, ringing, SIP, TAPI and WCF services, logs in, loads
 * workspaces and opens the main window. OnExit disposes services and saves settings. Unhandled
 * dispatcher exceptions are either ignored, reported with a message box, or turned into a crash
 * dump and support package before exiting with code 1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using NLog;
using SolvaRia.Utils;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Services.Audio.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Headsets.Interfaces;
using CYTEREN.Domain.Services.SIP.Interfaces;
using CYTEREN.Domain.Services.TAPI.Interfaces;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.Domain.Wcf;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.Utils;
using CYTEREN.Utils.CommandLine;
using CYTEREN.Domain.Services.SIP;
using CYTEREN.Domain.WCF.Wcf;
using CYTEREN.Localization;
using CYTEREN.UI.Various;

namespace CYTEREN.UI
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Machine-wide name of the mutex that marks a running instance; every instance must use
        /// the same string for the check to work.
        /// </summary>
        private const string MutexName = "CyterenWindowsF2AF3796-248E-4438-8EF4-2192AA07F32A";
        /// <summary>
        /// Assigned only on the first-instance path in OnStartup, so it is still null when a second
        /// instance exits; StopWcfService reads it with a null-conditional for that reason.
        /// </summary>
        private Bootstrapper _bootstrapper = null!; 
        /// <summary>
        /// Created by IsProcessRunning with initiallyOwned false; the mutex's existence, not its
        /// ownership, signals a running instance.
        /// </summary>
        private Mutex _appMutex;
        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

        public App()
        {
            // Keeps the app alive while no window is open, such as during login; OnStartup
            // switches to OnLastWindowClose once the main window is open.
            Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            DispatcherUnhandledException += OnUnhandledException;
        }

        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            TrackingUtils.InitTracking();

            // Forwarding path: another instance already holds the mutex, so only logging is
            // configured before handing the arguments over and shutting down.
            if (IsProcessRunning())
            {
                // Send command line args to already running cyteren desktop
                LogUtils.ConfigureLogging(Settings.DefaultMaxCountArchiveFiles, Settings.DefaultLogLevel);

                var existingHandle = ProcessUtils.GetExistingHandle();

                // A zero handle means no window of the running instance was found, and the
                // arguments are dropped.
                if (existingHandle != IntPtr.Zero)
                {
                    var arg = CommandLineArgsUtils.GetCommandLineArgs();

                    if (arg != null)
                    {
                        NativeUtils.TrySendMessage(existingHandle, arg);
                    }
                }

                Shutdown();
            }
            else
            {
                // Track App Start
                TrackingUtils.TrackEvent(TrackedEvent.AppStarting);

                // Must run before any SettingsManager.Settings read below.
                SettingsManager.Load(null);
                _bootstrapper = new Bootstrapper();
                var dialogService = _bootstrapper.Resolver.GetService<IDialogService>();

                _logger.Info($"Hashed anonymous User ID: {TrackingUtils.AnonymizedUserId}");
                SetCheckRegisteredImProvider();
                RegistryUtils.RegisterProtocols();
                RegistryUtils.ActivateImProvider(true, SettingsManager.Settings.IsImProviderActivated);

                // Initialize SIP Stack after installation of IM Provider in order to detect install location
                SipService.InitializeSipStack();

                // The App.xaml.cs is the only place where it is necessary to force synchronous execution by using Await()
                DetectServerAsync().Await();

                // These steps push stored settings into services resolved from the bootstrapper;
                // each step returns early when its service is not registered.
                SetAudioDevices();
                SetRingtonesAndDevices();
                SetBusyLight();
                SetSipLogging();
                SetTapiSettings();

                ApplyAutoAwayConfiguration();

                // Start WCF
                StartWcfService();


                // Login
                if (!await TryLogin(dialogService))
                {
                    // No login was performed, close app
                    Shutdown();
                    // Without the return, workspace loading and the main window would still run
                    // after Shutdown was requested.
                    return;
                }


                // Start working after login was successful
                // Load workspaces
                _bootstrapper.Resolver.GetService<IWorkspaceService>()
                    !.InitializeWorkspacesAsync()
                    .Await();


                // Create fax printer shortcut
                CommonUtils.AddFaxPrinterShortcut();
                CommonUtils.ApplyFaxPrinterConfiguration(SettingsManager.Settings.ConfigureFaxPrinterOnStart);

                await dialogService.OpenAsync<MainViewModel>(null);

                // From here on, closing the main window ends the app.
                Current.ShutdownMode = ShutdownMode.OnLastWindowClose;
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Skips disposal and saving when settings were never set up; the forwarding path never
            // calls SettingsManager.Load. WCF shutdown and mutex release run either way.
            if (SettingsManager.IsInitialized)
            {
                // Dispose disposables
                (Locator.Current.GetService<IChatService>() as IDisposable)?.Dispose();
                (Locator.Current.GetService<IHeadsetService>() as IDisposable)?.Dispose();
                (Locator.Current.GetService<IImProviderService>() as IDisposable)?.Dispose();

                SipService.UnInitializeSipStack();
                CommonUtils.RemoveFaxPrinterShortcut();

                // Passing false reverses the activation done at startup; the second argument is
                // the user's saved preference.
                RegistryUtils.ActivateImProvider(false, SettingsManager.Settings.IsImProviderActivated);
                NativeUtils.PreventScreensaver(false); // Reset ThreadExecutionState

                SettingsManager.Save();
            }

            StopWcfService();
            ReleaseInstance();

            base.OnExit(e);
        }

        /// <summary>
        /// Asks the user whether to register the app as IM provider, unless the registry and
        /// settings already agree and no recheck is requested. Example: the registry names another
        /// provider but IsImProviderActivated is true, so neither early return applies and the
        /// question is shown.
        /// </summary>
        private void SetCheckRegisteredImProvider()
        {
            var imProvider = RegistryUtils.GetImProvider();
            var imProviderActivated = SettingsManager.Settings.IsImProviderActivated;
            var checkRegisteredImProvider = SettingsManager.Settings.CheckRegisteredImProvider;

            // Cyteren activated and setting not set and no new message
            if (imProvider == "Cyteren" && imProviderActivated && !checkRegisteredImProvider)
            {
                return;
            }

            // Other IM provider activated and setting not set and no new message
            if (imProvider != "Cyteren" && imProviderActivated == false && !checkRegisteredImProvider)
            {
                return;
            }

            string providerName = RegistryUtils.GetImProviderName();
            var result = CommonUtils.TryShowQuestionMessageBox(
                string.Format(LocalizationResource.RegisterImProvider, providerName),
                LocalizationResource.WindowMainTitle);

            // Null means the question could not be shown; the settings stay unchanged, so the
            // question comes back at the next start.
            if (result == null)
            {
                return;
            }

            var resultValue = (bool)result;
            // Clearing the recheck flag stops the question from reappearing when the registry and
            // the stored choice already match.
            SettingsManager.Settings.CheckRegisteredImProvider = false;
            SettingsManager.Settings.IsImProviderActivated = resultValue;
        }

        /// <summary>
        /// Returns true when the named mutex already existed. Any failure creating it is also
        /// treated as a running instance, so the app forwards its arguments and exits instead of
        /// starting a second copy.
        /// </summary>
        private bool IsProcessRunning()
        {
            try
            {
                _appMutex = new Mutex(false, MutexName, out var createdNew);
                return !createdNew;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Acquires the mutex before releasing it, because ReleaseMutex throws unless the calling
        /// thread owns it; errors are logged, not rethrown, so exit continues.
        /// </summary>
        private void ReleaseInstance()
        {
            if (_appMutex == null)
            {
                return;
            }

            try
            {
                _appMutex.WaitOne();
                _appMutex.ReleaseMutex();
                _appMutex.Dispose();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        #region Async helper

        /// <summary>
        /// Awaited through Await() in OnStartup, so server detection completes before the audio,
        /// SIP and TAPI settings are applied.
        /// </summary>
        private async Task DetectServerAsync()
        {
            var autoProvAccessor = _bootstrapper.Resolver.GetService<IAutoProvService>();
            if (autoProvAccessor == null) return;

            await autoProvAccessor.DetectServerAsync();
        }

        private void SetAudioDevices()
        {
            var sipService = _bootstrapper.Resolver.GetService<ISipService>();
            if (sipService == null) return;
            try
            {
                // Device name lists are stored as single strings and split by StringToStringList
                // before being passed as priority lists.
                sipService.SetAudioDevicePriorities(
                    SettingsManager.Settings.MicrophoneDeviceNames.StringToStringList(),
                    SettingsManager.Settings.SpeakerDeviceNames.StringToStringList());
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// The order matters: the ringtone list is cleaned first, then the remaining files are
        /// registered with the ringer service before the internal and external selections that
        /// refer to them are applied.
        /// </summary>
        private void SetRingtonesAndDevices()
        {
            var ringerService = _bootstrapper.Resolver.GetService<IRingerService>();
            if (ringerService == null) return;

            var ringtoneFiles = ValidateRingtoneFiles();
            AddCustomRingtones(ringerService, ringtoneFiles);
            SetRingtones(ringerService);

            // Set ringing priorities
            ringerService.SetRingingDevicePriority(SettingsManager.Settings.RingtoneDeviceNames.StringToStringList());
        }

        /// <summary>
        /// Drops ringtone files that no longer exist and clears an internal or external selection
        /// that pointed at a dropped entry. Example: list [a.wav, b.wav] with b.wav missing and
        /// InternalRingtoneFile = b.wav gives list [a.wav] and an empty InternalRingtoneFile. A
        /// selection that was never in the list is kept as is.
        /// </summary>
        private List<string> ValidateRingtoneFiles()
        {
            var ringtoneFiles = SettingsManager.Settings.RingtoneFiles.Where(File.Exists).ToList();

            if (SettingsManager.Settings.RingtoneFiles.Contains(SettingsManager.Settings.InternalRingtoneFile) && !ringtoneFiles.Contains(SettingsManager.Settings.InternalRingtoneFile))
            {
                SettingsManager.Settings.InternalRingtoneFile = string.Empty;
            }

            if (SettingsManager.Settings.RingtoneFiles.Contains(SettingsManager.Settings.ExternalRingtoneFile) && !ringtoneFiles.Contains(SettingsManager.Settings.ExternalRingtoneFile))
            {
                SettingsManager.Settings.ExternalRingtoneFile = string.Empty;
            }

           SettingsManager.Settings.RingtoneFiles = ringtoneFiles;
           return ringtoneFiles;
        }

        private void AddCustomRingtones(IRingerService? ringerService, List<string> ringtoneFiles)
        {
            ringtoneFiles.ForEach(ringerService.AddRingtone);
        }

        private void SetRingtones(IRingerService ringerService)
        {
            // When ringing is disabled, the service's ringing properties are left untouched, not
            // set to false.
            if (SettingsManager.Settings.UseRinging == false)
            {
                return;
            }

            ringerService.UseRinging = SettingsManager.Settings.UseRinging;
            ringerService.RingingInternalFileName = SettingsManager.Settings.InternalRingtoneFile;
            ringerService.RingingExternalFileName = SettingsManager.Settings.ExternalRingtoneFile;
        }

        private void SetBusyLight()
        {
            var busyLightService = _bootstrapper.Resolver.GetService<IBusyLightService>();
            if (busyLightService == null) return;
            busyLightService.UseKuandoBusyLight = SettingsManager.Settings.UseKuandoBusyLight;
        }

        private void SetSipLogging()
        {
            var sipService = _bootstrapper.Resolver.GetService<ISipService>();
            if (sipService == null) return;
            // Both calls are started without awaiting, so startup does not wait for them to
            // finish.
            sipService.SetLogLevelAsync(SettingsManager.Settings.LogLevel);
            sipService.SetRecordLocalAudioAsync(SettingsManager.Settings.TraceLocalAudio);
        }

        private void SetTapiSettings()
        {
            var tapiService = _bootstrapper.Resolver.GetService<ITapiService>();
            tapiService?.SetLogLevelAsync(SettingsManager.Settings.LogLevel);
            if (tapiService == null) return;
            tapiService.SetTapiCallerIdFormat(SettingsManager.Settings.TapiCallerIdFormat);
        }

        private void StartWcfService()
        {
            var wcfService = _bootstrapper.Resolver.GetService<IWcfService>();
            // The connection object takes the Outlook-meeting auto-away setting when it is built.
            var wcfConnectionApi = new WcfConnectionApi(SettingsManager.Settings.AutoAwayOutlookMeeting);
            if (wcfService == null) return;
            wcfService.StartWcfService(wcfConnectionApi);
        }

        private void StopWcfService()
        {
            var wcfService = _bootstrapper?.Resolver.GetService<IWcfService>();
            wcfService?.StopWcfService();
        }

        private void ApplyAutoAwayConfiguration()
        {
            var statusService = _bootstrapper.Resolver.GetService<IStatusService>();
            statusService?.UpdateIdleTime();
        }

        private async Task<bool> TryLogin(IDialogService dialogService)
        {
            // Create login dialog
            var loginViewModel = new LoginViewModel(null, null!, null, null, null);

            if (await TryAutomaticLogin(loginViewModel))
            {
                return true;
            }

            // If no more attempts are open, open the login dialog
            if (await dialogService.OpenDialogAsync(loginViewModel) == DialogResult.Primary)
            {
                return true;
            }

            // Shutdown because the login process was canceled or no login data was present
            return false;
        }

        private async Task<bool> TryAutomaticLogin(LoginViewModel loginViewModel)
        {
            // TryLoginAsync runs only when stored user data exists, because && stops on the first
            // false.
            if (loginViewModel.IsUserDataPresent() && await loginViewModel.TryLoginAsync())
            {
                return true;
            }

            return false;
        }

        private async void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs exceptionEventArgs)
        {
            // Prevent default unhandled exception processing
            exceptionEventArgs.Handled = true;

            var unhandledException = exceptionEventArgs.Exception;

            // CoreWebView2 InvalidOperationExceptions are only logged and the app keeps running.
            if (IsIgnoredWebView2Exception(unhandledException))
            {
                return;
            }

            // Both checks run, but the exception types do not overlap, so at most one message box
            // is shown; either case exits with code 1 without a dump.
            bool fileNotFoundExceptionWasHandled = HandleFileNotFoundException(unhandledException);
            bool wpfRenderingErrorWasHandled = HandleWpfRenderingError(unhandledException);

            if (fileNotFoundExceptionWasHandled || wpfRenderingErrorWasHandled)
            {
                Shutdown(1);
                return;
            }

            await CreateSupportPackageWithMemoryDump(unhandledException);
            Shutdown(1);
        }

        /// <summary>
        /// Detects a render-thread failure by OutOfMemoryException or COMException whose stack
        /// trace contains the SyncFlush frame, then logs it, shows a message and opens the help
        /// page in the default handler.
        /// </summary>
        private bool HandleWpfRenderingError(Exception unhandledException)
        {
            if ((unhandledException is OutOfMemoryException or COMException) &&
                !string.IsNullOrEmpty(unhandledException.StackTrace) &&
                unhandledException.StackTrace.Contains("DUCE.Channel.SyncFlush()"))
            {
                _logger.Error("WPF rendering failed. Please refer to https://learn.microsoft.com/en-us/troubleshoot/developer/dotnet/framework/general/wpf-render-thread-failures");
                _ = CommonUtils.TryShowErrorMessageBox(LocalizationResource.ErrorWpfRenderingFailed, LocalizationResource.WindowMainTitle);
                _ = ProcessUtils.TryOpenProcess("https://learn.microsoft.com/en-us/troubleshoot/developer/dotnet/framework/general/wpf-render-thread-failures");

                return true;
            }

            return false;
        }

        private bool HandleFileNotFoundException(Exception unhandledException)
        {
            // Some external components (SIP Stack) throw exceptions which are not handled. Detect the special case and show information to the user.
            if (unhandledException is not FileNotFoundException fileNotFoundException)
            {
                return false;
            }

            _logger.Error("File not found: " + fileNotFoundException.FileName);
            // The localized text contains literal backslash-n sequences, which are turned into
            // real line breaks before display.
            _ = CommonUtils.TryShowErrorMessageBox(string.Format(LocalizationResource.ErrorFileNotFoundException, fileNotFoundException.FileName).Replace(@"\n", Environment.NewLine), LocalizationResource.WindowMainTitle);
            return true;
        }

        private bool IsIgnoredWebView2Exception(Exception unhandledException)
        {
            if (unhandledException is InvalidOperationException invalidOperationException && invalidOperationException.Message.Contains("CoreWebView2"))
            {
                _logger.Error(unhandledException, "Ignore CoreWebView2 error.");
                return true;
            }

            return false;
        }

        /// <summary>
        /// One GUID links the tracked error, the dump mail subject and body, so a report can be
        /// matched to its tracking entry. Any failure is logged and swallowed so the caller still
        /// reaches Shutdown(1).
        /// </summary>
        private async Task CreateSupportPackageWithMemoryDump(Exception unhandledException)
        {
            try
            {
                string uniqueIdString = Guid.NewGuid().ToString();
                TrackingUtils.TrackError(unhandledException, uniqueIdString);
                _logger.Fatal(unhandledException, "Caught unhandled exception: ");

                // Write memory dump
                string? cyterenExeFullName = SettingsManager.Settings?.WriteFullDump ?? false
                    ? SupportUtils.WriteMiniDump(true)
                    : SupportUtils.WriteMiniDump();

                string subject = $"CrashDump {uniqueIdString}";
                string body = $"CrashDumpID: {uniqueIdString}" + Environment.NewLine + Environment.NewLine + unhandledException;

                // Create support package
                string? crashReportFullFileName = await SupportUtils.CreateSupportPackageAsync(subject, body, cyterenExeFullName);

                // Open explorer with selected crash report file
                if (string.IsNullOrEmpty(crashReportFullFileName) == false)
                {
                    ProcessUtils.OpenExplorer(crashReportFullFileName);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Error on creating support package,");
            }
        }

        #endregion
    }
}
