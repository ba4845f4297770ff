/*
 * Starts the external NEON launcher for a meeting and tracks whether it is running.
 * TryLaunchNeonAsync either brings an already tracked launcher window to the front, or fetches
 * authentication and passes it to LaunchNeon. LaunchNeon builds a meeting URL, starts the launcher
 * executable with it, and hands the process to a background task that moves the status from
 * Launching to Active and back to Inactive. The status lives in one field shared by the calling
 * thread and that background task, and every change is pushed to NeonLauncherStatusChanged.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Models.Various.Neon;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using IO.Swagger.Model;
using NLog;
using CYTEREN.Utils;

namespace CYTEREN.Domain.Services.Various;

public class NeonService : INeonService
{
    /// <summary>
    /// Passed as the show command to ShowWindowAsync, so an existing launcher window is maximized
    /// before it is given the foreground.
    /// </summary>
    private const int ShowWindowMaximize = 3;

    private readonly Logger _logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();

    private readonly IRestNeonService _restNeonService;
    private readonly string _customJoinMeetingHost;

    /// <summary>
    /// Replays only the latest published status to late subscribers. SetNeonLauncherStatus
    /// publishes only real changes, so nothing is replayed before the first move away from
    /// Inactive.
    /// </summary>
    private readonly ISubject<NeonLauncherStatus> _neonLauncherStatusChanged = new ReplaySubject<NeonLauncherStatus>(1);
    public IObservable<NeonLauncherStatus> NeonLauncherStatusChanged => _neonLauncherStatusChanged.AsObservable();

    /// <summary>
    /// Written both by the caller's thread and by the background wait task started in
    /// WaitForProcessClosed.
    /// </summary>
    private NeonLauncherStatus _neonLauncherStatus;

    /// <summary>
    /// A null restNeonService is resolved from the Splat locator. A null or empty
    /// customJoinMeetingHost makes GetMeetingUrl fall back to its built-in host.
    /// </summary>
    public NeonService(string customJoinMeetingHost, IRestNeonService restNeonService = null)
    {
        _restNeonService = restNeonService ?? Splat.Locator.Current.GetService<IRestNeonService>();
        _customJoinMeetingHost = customJoinMeetingHost;

        _neonLauncherStatus = NeonLauncherStatus.Inactive;
    }

    public async Task TryLaunchNeonAsync(string meetingId = null, string token = null, string displayName = null, string joinPassword = null, bool skipLobby = false, bool muteMicrophone = false, bool muteCamera = false)
    {
        try
        {
            // IsNeonAppRunning only searches for a process when the status is not Inactive, so a
            // launcher started outside this service is not found here.
            if (IsNeonAppRunning(out var neonProcess))
            {
                _logger.Info("NEON launcher is already running");
                SetNeonAppToForeground(neonProcess);
                // Only the process handle is released; the launcher window itself stays open.
                neonProcess.Dispose();
                return;
            }

            _logger.Info("NEON launcher is not running");
            SetNeonLauncherStatus(NeonLauncherStatus.Inactive);

            var neonAuthentication = await _restNeonService.GetNeonAuthenticationAsync();
            // An explicit token takes precedence over the fetched one. The fetched Id only decides
            // whether a token is added to the URL.
            LaunchNeon(token ?? neonAuthentication.Token, neonAuthentication.Id, meetingId, displayName, joinPassword, skipLobby, muteMicrophone, muteCamera);
        }
        catch (Exception e)
        {
            // Every failure, including a failed authentication request, is logged and swallowed,
            // so callers never see an exception.
            _logger.Error(e);
        }
    }

    public async Task<NeonAuthentication> GetAuthentication()
    {
        return await _restNeonService.GetNeonAuthenticationAsync();
    }

    private void SetNeonLauncherStatus(NeonLauncherStatus neonLauncherStatus)
    {
        // Repeated identical statuses are dropped so subscribers see only transitions.
        if (_neonLauncherStatus == neonLauncherStatus)
        {
            return;
        }

        _neonLauncherStatus = neonLauncherStatus;
        _neonLauncherStatusChanged.OnNext(neonLauncherStatus);
    }

    private bool IsNeonAppRunning(out Process neonProcess)
    {
        neonProcess = null;

        if (_neonLauncherStatus == NeonLauncherStatus.Inactive)
        {
            return false;
        }

        var neonLauncherExeName = GetNeonLauncherExeName();

        // Returns null when no matching process exists, which makes IsNeonAppRunning return false.
        neonProcess = ProcessUtils.GetRunningNeonProcess(neonLauncherExeName.ToLower());

        return neonProcess != null;
    }

    private void SetNeonAppToForeground(Process neonProcess)
    {
        if (neonProcess == null)
        {
            return;
        }
        NativeUtils.ShowWindowAsync(neonProcess.MainWindowHandle, ShowWindowMaximize);
        NativeUtils.SetForegroundWindow(neonProcess.MainWindowHandle);
    }

    private void LaunchNeon(string neonToken, string pbxId, string meetingId, string displayName, string joinPassword, bool skipLobby, bool muteMicrophone, bool muteCamera)
    {
        // Blocks a second launch while one is Launching or Active.
        if (_neonLauncherStatus != NeonLauncherStatus.Inactive)
        {
            _logger.Debug("NEON launcher is already running");
            return;
        }

        try
        {
            if (!IsNeonLauncherInstalledWithClient())
            {
                // The launcher is expected under the application folder in "neonapp". If it is
                // missing, the method returns silently and the status stays Inactive.
                return;
            }

            var meetingUrl = GetMeetingUrl(neonToken, pbxId, meetingId, displayName, joinPassword, skipLobby, muteMicrophone, muteCamera);
            if (string.IsNullOrEmpty(meetingUrl))
            {
                // The URL is empty when no meetingId was given, so nothing is started.
                return;
            }

            var meetingParameter = GetMeetingParameter(meetingUrl);

            var neonLauncherPath = GetNeonLauncherPath();

            _logger.Info("Launch NEON launcher with meeting parameter");

            // Set before the process starts, so overlapping calls hit the guard at the top of this
            // method.
            SetNeonLauncherStatus(NeonLauncherStatus.Launching);

            if (!TryStartProcess(meetingParameter, neonLauncherPath, out var process))
            {
                // Returns to Inactive so a later call can retry.
                SetNeonLauncherStatus(NeonLauncherStatus.Inactive);
                return;
            }

            // Returns at once; monitoring continues on the thread pool.
            WaitForProcessClosed(process);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    private bool IsNeonLauncherInstalledWithClient()
    {
        var neonLauncherPath = GetNeonLauncherPath();
        return File.Exists(neonLauncherPath);
    }

    private string GetMeetingUrl(string neonToken, string pbxId, string meetingId, string displayName, string joinPassword, bool skipLobby, bool muteMicrophone, bool muteCamera)
    {
        // The token goes into the URL only if both token and pbxId are non-empty. pbxId itself is
        // never written into the URL.
        var hasTokenToken = !string.IsNullOrEmpty(neonToken) && !string.IsNullOrEmpty(pbxId);
        var hasMeetingId = !string.IsNullOrEmpty(meetingId);
        const string defaultJoinMeetingHost = @"https://meeting.conference.example";
        var joinMeetingHost = string.IsNullOrEmpty(_customJoinMeetingHost) ? defaultJoinMeetingHost : _customJoinMeetingHost;

        var meetingUrl = string.Empty;

        if (hasTokenToken && hasMeetingId)
        {
            // Example: token "t", meetingId "m 1", no name or password, all flags false gives
            // "{host}/?token=t&meetingId=m%201&displayName=&joinPassword=&skipLobby=False&muteMicrophone=False&muteCamera=False".
            // bool.ToString produces the capitalised values.
            meetingUrl = $"{joinMeetingHost}/?token={EscapeUrlValue(neonToken)}&meetingId={EscapeUrlValue(meetingId)}" +
                         $"&displayName={EscapeUrlValue(displayName)}&joinPassword={EscapeUrlValue(joinPassword)}&skipLobby={skipLobby}" +
                         $"&muteMicrophone={muteMicrophone}&muteCamera={muteCamera}";
        }
        else if (hasMeetingId)
        {
            meetingUrl = $"{joinMeetingHost}/?meetingId={EscapeUrlValue(meetingId)}" +
                         $"&displayName={EscapeUrlValue(displayName)}&joinPassword={EscapeUrlValue(joinPassword)}&skipLobby={skipLobby}" +
                         $"&muteMicrophone={muteMicrophone}&muteCamera={muteCamera}";
        }

        // Logged for every call, including those that return an empty URL.
        _logger.Info($"Launch meeting {meetingId}");

        return meetingUrl;
    }

    private static string EscapeUrlValue(string value)
    {
        // Null becomes an empty value, so the parameter is still present with nothing after "=".
        return Uri.EscapeDataString(value ?? string.Empty);
    }

    private static string GetMeetingParameter(string meetingUrl)
    {
        // The quotes keep the whole URL, including its '&' separators, as one command-line
        // argument.
        return "--url=\"" + meetingUrl + "\"";
    }

    private bool TryStartProcess(string meetingParameter, string neonLauncherPath, out Process process)
    {
        // The path is quoted so spaces in the application folder do not split it.
        process = ProcessUtils.TryOpenProcess("\"" + neonLauncherPath + "\"", meetingParameter);
        _logger.Info($"Launch {neonLauncherPath}");
        return process != null;
    }

    private void WaitForProcessClosed(Process process)
    {
        _ = Task.Run(
            () =>
            {
                try
                {
                    _logger.Trace("Wait for running NEON launcher process");
                    // Polls every 100 ms until the launcher shows a titled main window or exits.
                    // Refresh is needed because Process caches MainWindowTitle.
                    while (string.IsNullOrEmpty(process.MainWindowTitle))
                    {
                        if (process.HasExited)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                        process.Refresh();
                    }

                    // Only a launch still in progress is promoted. A process that exited before
                    // showing a window never reaches Active.
                    if (_neonLauncherStatus == NeonLauncherStatus.Launching && !process.HasExited)
                    {
                        SetNeonLauncherStatus(NeonLauncherStatus.Active);
                    }

                    _logger.Trace("NEON launcher Process is running, wait for termination");
                    process.WaitForExit();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
                finally
                {
                    _logger.Info("NEON launcher process has terminated");
                    // Runs on every exit path, including errors, so the status always returns to
                    // Inactive and the next launch is possible.
                    SetNeonLauncherStatus(NeonLauncherStatus.Inactive);
                    process.Dispose();
                }
            });
    }

    private string GetNeonLauncherPath()
    {
        return Path.Combine(SolvaRia.Utils.Utils.AssemblyUtils.ApplicationPath(), "neonapp", GetNeonLauncherExeName());
    }

    private string GetNeonLauncherExeName()
    {
        return "CYTEREN-NEON.exe";
    }
}
