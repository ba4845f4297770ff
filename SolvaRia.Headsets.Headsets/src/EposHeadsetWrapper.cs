/*
 * Keeps a softphone's call state mirrored on a headset by talking XML over a loopback TCP socket
 * to a locally running headset SDK process. InitializeEposSdk finds which of three programs is
 * installed, watches the SDK's config.dat and arms a watchdog timer. The watchdog starts the SDK
 * when none of its processes runs, reads the listening port from config.dat and enqueues a
 * connect. Received bytes are joined into whole XML documents, and each is enqueued and dispatched
 * by its root element name: EvtSocketConnected leads to ReqEstablishConnection, and the
 * acknowledgement's SFID leads to ReqSFLoggedIn. SetHeadsetRinging, SetHeadsetConnected and
 * SetHeadsetInactive enqueue call-state changes that send requests, while SDK events raise
 * IncomingCallAccepted, IncomingCallRejected and CallEnded. Timer callbacks, socket callbacks and
 * queued items share the connection and call flags, and TerminateSdkConnection sets _isDisposed so
 * that later ones return early.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using NLog;
using SolvaRia.Utils.Utils;

#endregion

namespace SolvaRia.Headsets.Headsets;

/// <summary>
/// Each item queued through the base class is a factory for a Task, which HandleQueuedObjectAsync
/// invokes and awaits. Connect attempts, received messages and the three SetHeadset calls all go
/// through this queue and are not run on the caller's thread.
/// </summary>
public class EposHeadsetWrapper : AsyncQueue<Func<Task>>
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// A one-shot debounce timer. Every created or changed event on config.dat restarts a 5 s
    /// countdown, so a burst of writes leads to one read of the port.
    /// </summary>
    private readonly Timer _timerDelayFilesystemChanged;
    /// <summary>
    /// Created dormant. InitializeEposSdk first fires it after 2 s, and LaunchSdkAndConnect then
    /// reschedules it to every 30 s, or to 60 s and then every 30 s after it has launched the SDK.
    /// </summary>
    private readonly Timer _timerSecommConnectionWatchDog;
    /// <summary>
    /// Watches only config.dat in the SDK core folder, for LastWrite changes. Events are on between
    /// InitializeEposSdk and TerminateSdkConnection.
    /// </summary>
    private readonly FileSystemWatcher _sdkFileSystemWatcher = new();

    /// <summary>
    /// The port the current socket is connected to, or 0 when there is none.
    /// ReadTcpListeningPortFromXmlFileAndConnect compares it with the configured port to decide
    /// whether to reconnect.
    /// </summary>
    private int _connectedTcpListenerPort;

    /// <summary>
    /// Stops the "Is running" message from being logged on every watchdog tick. It is cleared when
    /// no SDK process is found, so the next process found is logged again.
    /// </summary>
    private bool _loggedRunningSdk;
    /// <summary>
    /// The last port that was logged. A port is logged again only when it differs from this value.
    /// </summary>
    private int _loggedListenerPort;
    /// <summary>
    /// Replaced on every connect attempt and set to null by CleanUpSocket. Receive callbacks
    /// compare their own socket with it so that a stale socket never tears down a newer one.
    /// </summary>
    private Socket? _tcpSocket;
    /// <summary>
    /// Once true, it is never cleared. Timer callbacks, receive callbacks, queued handlers and
    /// SendXmlString all check it and return.
    /// </summary>
    private bool _isDisposed;
    private const int MaxReceiveBuffer = 2048; // Receive buffer size.
    /// <summary>
    /// One buffer is shared by every receive on every socket. Each callback decodes its bytes into
    /// a string before it re-arms the receive, and only then can the buffer be overwritten.
    /// </summary>
    private readonly byte[] _receiveBuffer = new byte[MaxReceiveBuffer];
    private readonly StringBuilder _pendingReceived = new(); // received text not yet a complete message

    /// <summary>
    /// Every outgoing request starts with this declaration and puts these namespace attributes on
    /// its root element.
    /// </summary>
    private const string XmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
    private const string NamespaceSuffix =
        " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
        " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"";

    /// <summary>
    /// The next ReqID to be written. GetRequestIdTag post-increments it, so the first request
    /// carries 1. It is never reset.
    /// </summary>
    private int _requestId = 1;
    /// <summary>
    /// Assigned by the SDK in AckEstablishConnection. It is empty before that and after
    /// AckTerminateConnection, and GetSoftPhoneIdTag writes it into every registered request.
    /// </summary>
    private string _softPhoneId = string.Empty;

    /// <summary>
    /// Sent as SFName in ReqEstablishConnection.
    /// </summary>
    private readonly string _softPhoneNameForEposSdk; // form of connection data (authentication data)
    /// <summary>
    /// Set only when EvtSocketConnected reports return code 0. SendXmlString sends nothing while
    /// this is false, except that CleanUpSocket resets it at any time.
    /// </summary>
    private bool _socketConnectionEstablished;
    /// <summary>
    /// Set when an SFID has been received. Every request other than ReqEstablishConnection is
    /// skipped while this is false. Together with the flag above, it is what the watchdog and the
    /// port check treat as "fully connected".
    /// </summary>
    private bool _softPhoneRegistered;


    /// <summary>
    /// Local call state. Ringing and connected are each tied to their own call id, and
    /// SetHeadsetConnectedAsync moves a ringing call to connected by carrying its id over.
    /// </summary>
    private bool _isRinging;
    private int _ringingCallId;
    private bool _isConnected;
    private int _connectedCallId;
    /// <summary>
    /// The source for GetNextCallId, which hands out ids in the range 1 to 1000.
    /// </summary>
    private int _nextCallId = 1;

    /// <summary>
    /// Set by InitializeEposSdk. Before that it is empty, File.Exists returns false for it, and no
    /// port is read.
    /// </summary>
    private string _xmlFilePathConfigDat = string.Empty;
    private const string ConfigFileName = "config.dat";
    /// <summary>
    /// These three flags record which program exists. LaunchSdkAndConnect tries them in the order
    /// bundled SDK, then the program behind _eposConnectPath, then the one behind
    /// _headSetupProPath.
    /// </summary>
    private bool _useEposSdk;
    private bool _headSetupProInstalled;
    private bool _eposConnectInstalled;
    /// <summary>
    /// Set only when this class starts a process. On terminate it is waited for and killed only
    /// when the bundled SDK is in use.
    /// </summary>
    private Process? _eposProcess;
    private string _sdkCoreFolder = string.Empty;
    private string _eposSdkPath = string.Empty;
    private string _headSetupProPath = string.Empty;
    private string _eposConnectPath = string.Empty;

    /// <summary>
    /// The HeadsetPath values of the currently connected headsets. A path is added once and removed
    /// on disconnect, and IsHeadsetConnected is true while the set is not empty.
    /// </summary>
    private readonly HashSet<string> _connectedHeadsets = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="EposHeadsetWrapper" /> class.
    /// </summary>
    /// <param name="softPhoneNameEpos"></param>
    internal EposHeadsetWrapper(string softPhoneNameEpos)
    {
        _softPhoneNameForEposSdk = softPhoneNameEpos;
        // Timers built from a callback alone have an infinite due time and period, so neither
        // fires until Change is called on it.
        _timerDelayFilesystemChanged = new Timer(HandleEposConfigFileChanged);
        _timerSecommConnectionWatchDog = new Timer(HandleEposConnectionWatchDog);
        _loggedListenerPort = 0;
        BeginQueueing();
    }

    /// <summary>
    /// These events are raised from inside queued message handlers, not on the thread that called
    /// into this class.
    /// </summary>
    internal event EventHandler? IncomingCallAccepted;

    internal event EventHandler? IncomingCallRejected;

    internal event EventHandler? CallEnded;

    /// <summary>
    /// Recomputed from _connectedHeadsets after each accepted connect or disconnect event.
    /// </summary>
    internal bool IsHeadsetConnected { get; private set; }

    /// <summary>
    /// Must be called before anything can connect. When none of the three programs exists it
    /// returns before the watcher and watchdog are armed, and the instance then stays idle for
    /// good.
    /// </summary>
    internal void InitializeEposSdk()
    {
        var profilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)!;
        _sdkCoreFolder = Path.Combine(profilePath, "Sennheiser", "SDKCore");
        _eposSdkPath = Path.Combine(AssemblyUtils.ApplicationPath(), "epos", "SenncomSDK.exe");
        _headSetupProPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Sennheiser", "HeadSetup Pro","HeadSetupPro.exe");
        _eposConnectPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "EPOS", "EPOS Connect", "EPOSConnect.exe");
        _xmlFilePathConfigDat = Path.Combine(_sdkCoreFolder, ConfigFileName);
        _useEposSdk = File.Exists(_eposSdkPath);
        _headSetupProInstalled = File.Exists(_headSetupProPath);
        _eposConnectInstalled = File.Exists(_eposConnectPath);
        // With no program installed, no folder is created, no watcher is started and no timer is
        // set.
        if (!_useEposSdk && !_headSetupProInstalled && !_eposConnectInstalled)
        {
            Logger.Info($"EPOS SDK, EPOS connect or HeadSetup Pro not installed: {_eposSdkPath} / {_eposConnectPath} / {_headSetupProPath}.");
            return;
        }

        try
        {
            // The watcher's Path must name an existing directory, so the folder is created first,
            // even before the SDK has written its config.
            if (!Directory.Exists(_sdkCoreFolder))
            {
                Directory.CreateDirectory(_sdkCoreFolder);
            }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }

        try
        {
            // If the folder could not be created, assigning Path throws. The catch below then
            // leaves both the watcher and the watchdog off.
            _sdkFileSystemWatcher.Path = _sdkCoreFolder;
            _sdkFileSystemWatcher.Filter = ConfigFileName;
            _sdkFileSystemWatcher.Created += OnSdkConfigFileCreated;
            _sdkFileSystemWatcher.Changed += OnSdkConfigFileChanged;
            _sdkFileSystemWatcher.NotifyFilter = NotifyFilters.LastWrite;
            ListenForConfigFileChanges(true);

            // A one-shot first check after 2 s. Later schedules are set by LaunchSdkAndConnect.
            _timerSecommConnectionWatchDog?.Change(2000, -1);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// The order matters. Timers and watcher stop first so that no new connect starts. Logout is
    /// sent before terminate because SendTerminateConnectionRequest clears _softPhoneRegistered,
    /// and logout is skipped once that flag is false. Both are sent while _isDisposed is still
    /// false, since SendXmlString refuses to send after it is set.
    /// </summary>
    internal void TerminateSdkConnection()
    {
        try
        {
            _timerDelayFilesystemChanged?.Change(-1, -1);
            _timerSecommConnectionWatchDog?.Change(-1, -1);
            ListenForConfigFileChanges(false);
            SendReqSfLoggedOutRequest();
            SendTerminateConnectionRequest();
            // Set once logout and terminate are sent so that timer callbacks, receive callbacks and
            // queued items that start after this point return without doing anything.
            _isDisposed = true;
            CleanUpSocket(true);
            if (!_useEposSdk)
            {
                return;
            }

            if (_eposProcess == null)
            {
                return;
            }

            // WaitForExit returns true when the process exits within 1 s, and in that case it is
            // not killed.
            if (_eposProcess.WaitForExit(1000))
            {
                return;
            }

            _eposProcess?.Kill();
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }


    /// <summary>
    /// Clean up socket.
    /// </summary>
    private void CleanUpSocket(bool closeSocket)
    {
        try
        {
            _connectedTcpListenerPort = 0;
            _socketConnectionEstablished = false;
            _softPhoneRegistered = false;
            if (!closeSocket)
            {
                return;
            }

            _tcpSocket?.Close();
            _tcpSocket?.Dispose();
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
        finally
        {
            _tcpSocket = null;
        }
    }

    private void ListenForConfigFileChanges(bool listen)
    {
        _sdkFileSystemWatcher.EnableRaisingEvents = listen;
    }

    private void OnSdkConfigFileCreated(object sender, FileSystemEventArgs eventArgs)
    {
        Logger.Trace("");
        TriggerDelayedHandlingOfConfigFileChange();
    }

    private void OnSdkConfigFileChanged(object sender, FileSystemEventArgs eventArgs)
    {
        TriggerDelayedHandlingOfConfigFileChange();
    }

    /// <summary>
    /// Each call restarts the 5000 ms one-shot. For example, writes at 0 s and 3 s lead to a single
    /// read at 8 s.
    /// </summary>
    private void TriggerDelayedHandlingOfConfigFileChange()
    {
        if (_isDisposed)
        {
            return;
        }

        _timerDelayFilesystemChanged?.Change(5000, -1);
    }

    /// <summary>
    /// Runs on a timer thread. The read and compare happen here, and only the connect itself is
    /// enqueued.
    /// </summary>
    private void HandleEposConfigFileChanged(object? state)
    {
        if (_isDisposed)
        {
            return;
        }

        Logger.Trace("");
        ReadTcpListeningPortFromXmlFileAndConnect();
    }

    /// <summary>
    /// A socket that is open but not yet registered counts as not connected, so every tick in that
    /// state starts another launch-or-connect pass.
    /// </summary>
    private void HandleEposConnectionWatchDog(object? state)
    {
        if (_isDisposed)
        {
            return;
        }

        if (_socketConnectionEstablished && _softPhoneRegistered)
        {
            return;
        }

        LaunchSdkAndConnect();
    }

    /// <summary>
    /// If a process whose lower-cased name matches one of the three known SDK names is running, the
    /// port is read and the watchdog is set to every 30 s. Otherwise the first installed program in
    /// priority order is started and the watchdog is set to first fire after 60 s. When nothing is
    /// installed it returns without rescheduling.
    /// </summary>
    private void LaunchSdkAndConnect()
    {
        try
        {
           var processes = Process.GetProcesses();
           foreach (var process in processes)
           {
               var processName = process.ProcessName.ToLowerInvariant();
               // Two names must match exactly and the third only as a substring, so any process
               // name containing it is accepted.
               var isSdkProcess = processName.Equals("headsetuppro") || processName.Equals("eposconnect") ||
                         processName.Contains("senncomsdk");
               if (!isSdkProcess)
               {
                   continue;
               }

               if (!_loggedRunningSdk)
               {
                   Logger.Info("Is running: "+process.ProcessName);
               }

               _loggedRunningSdk = true;
               ReadTcpListeningPortFromXmlFileAndConnect();
               // A periodic schedule, which keeps checking every 30 s even after registration;
               // HandleEposConnectionWatchDog returns early while connected.
               _timerSecommConnectionWatchDog?.Change(30000, 30000);
               return;
           }

           _loggedRunningSdk = false;
           var path = string.Empty;
           if (_useEposSdk)
           {
               path = _eposSdkPath;
           }
           else if (_eposConnectInstalled)
           {
               path = _eposConnectPath;
           }
           else if (_headSetupProInstalled)
           {
               path = _headSetupProPath;
           }
           else
           {
               return;
           }

           try
           {
               Logger.Info("Launch "+path);
               // The path is wrapped in quotes because two of the install folders contain spaces.
               _eposProcess = Process.Start("\""+path+"\"");
               _timerSecommConnectionWatchDog?.Change(60000, 30000);
           }
           catch (Exception e)
           {
               Logger.Error(e);
           }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Reads the first PortNumber element of config.dat and enqueues a connect unless it is already
    /// registered on that port. When the file is missing or cannot be read or parsed, it returns
    /// without connecting, and the next file event or watchdog tick tries again.
    /// </summary>
    private void ReadTcpListeningPortFromXmlFileAndConnect()
    {
        try
        {
            // Used when the file has no PortNumber element. If the element's text is not an
            // integer, TryParse sets port to 0.
            var port = 8001;
            try
            {
                if (!File.Exists(_xmlFilePathConfigDat))
                {
                    return;
                }

                using var fileStream = new FileStream(_xmlFilePathConfigDat, FileMode.Open, FileAccess.Read);
                var doc = new XmlDocument();
                doc.Load(fileStream);
                var portNumberNodeList = doc.GetElementsByTagName("PortNumber");
                if (portNumberNodeList.Count != 0)
                {
                    int.TryParse(portNumberNodeList[0]?.InnerText, out port);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return;
            }

            if (_loggedListenerPort != port)
            {
                Logger.Info($"Listening port: {port}");
            }
            _loggedListenerPort = port;

            // For example, when registered on 8001 and the file changes to 8002, the ports differ
            // and a new connect replaces the old socket.
            if (_socketConnectionEstablished && _softPhoneRegistered
                                             && port == _connectedTcpListenerPort)
            {
                // already connected
                return;
            }

            ConnectToSdkPort(port);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// The connect runs as queued work, so it is not run on the timer or watcher thread.
    /// </summary>
    private void ConnectToSdkPort(int port)
    {
        if (_isDisposed)
        {
            return;
        }

        Enqueue(() => { return ConnectToSdkPortAsync(port); });
    }

    /// <summary>
    /// Socket.Connect blocks, so it runs in Task.Run. The previous socket is closed first. Its
    /// pending receive callback then finds that its socket is no longer _tcpSocket and leaves the
    /// new one alone. The flags stay false until EvtSocketConnected arrives on the new socket.
    /// </summary>
    private async Task ConnectToSdkPortAsync(int port)
    {
        await Task.Run(() =>
        {
            try
            {
                if (_isDisposed)
                {
                    return;
                }

                Logger.Trace($"{port}");
                CleanUpSocket(true);
                _socketConnectionEstablished = false;
                _softPhoneRegistered = false;
                _tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                {
                    DontFragment = false,
                    NoDelay = true
                };
                // Connects only to IPv4 loopback. A refused connection throws, and the catch below
                // resets state so that a later tick retries.
                _tcpSocket.Connect("127.0.0.1", port);
                // Recorded only after Connect succeeds, so a failed attempt leaves 0 and never
                // matches the configured port.
                _connectedTcpListenerPort = port;
                Logger.Info($"Connected to TCP port {port}");
                // The receive buffer holds 2048 bytes; a longer message arrives over several
                // reads, which are joined into complete messages before they are parsed.
                _tcpSocket.BeginReceive(_receiveBuffer, 0, MaxReceiveBuffer, SocketFlags.None,
                    OnReceivedData, _tcpSocket);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                CleanUpSocket(true);
            }
        });
    }

    /// <summary>
    /// The receive loop's callback runs on an I/O thread. Each call decodes exactly the bytes just
    /// read, passes them to OnMessageReceived and arms the next receive on the same socket. The
    /// socket travels in AsyncState so that a late callback from a replaced socket can be
    /// recognised.
    /// </summary>
    private void OnReceivedData(IAsyncResult asyncResult)
    {
        try
        {
            if (_isDisposed)
            {
                return;
            }

            var senderSocket = asyncResult.AsyncState as Socket;
            if (senderSocket == null)
            {
                Logger.Info("null socket -> done");
                CleanUpSocket(false);
                return;
            }

            var byteCount = senderSocket.EndReceive(asyncResult);
            var message = string.Empty;
            if (byteCount > 0)
            {
                message = Encoding.UTF8.GetString(_receiveBuffer, 0, byteCount);
            }

            // Checked again because EndReceive can complete after TerminateSdkConnection has run.
            if (_isDisposed)
            {
                return;
            }

            // An empty message means the remote side closed the connection; the current socket is
            // closed and the flags cleared so the watchdog reconnects.
            if (string.IsNullOrEmpty(message))
            {
                if (senderSocket == _tcpSocket)
                {
                    CleanUpSocket(true);
                }

                return;
            }

            // The bytes were already copied into a string, so re-arming the receive on the same
            // buffer cannot change this message.
            OnMessageReceived(message);
            try
            {
                // The receive loop re-arms only after a non-empty read; a zero-byte read (peer
                // closed) is handled above, and an exception ends the loop and falls through to
                // CleanUpSocket(true) when the socket is still the current one.
                senderSocket.BeginReceive(_receiveBuffer, 0, MaxReceiveBuffer, SocketFlags.None,
                    OnReceivedData, senderSocket);
                return;
            }
            catch (SocketException e)
            {
                Logger.Debug(e.Message);
            }
            catch (ObjectDisposedException)
            {
                Logger.Trace("Already disposed");
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }
        catch (ObjectDisposedException)
        {
            Logger.Trace("Already disposed");
        }
        catch (SocketException e)
        {
            Logger.Debug(e.Message);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }

        // Reached after any exception. Clean-up happens only when the failing socket is still the
        // current one, so an error on an old socket cannot clear the flags of a newer connection.
        if (asyncResult.AsyncState == _tcpSocket)
        {
            CleanUpSocket(true);
        }
    }

    /// <summary>
    /// Adds the new text to the pending buffer and enqueues one handler per complete document. Each
    /// lambda captures its own string.
    /// </summary>
    private void OnMessageReceived(string message)
    {
        if (_isDisposed)
        {
            return;
        }

        Logger.Trace("\n<<--EPOS--<<\n" + message);
        foreach (var completeMessage in TakeCompleteMessages(message))
        {
            Enqueue(() => { return OnMessageReceivedAsync(completeMessage); });
        }
    }

    /// <summary>
    /// Splits the accumulated text at each XML declaration. For example, with pending text
    /// "&lt;?xml…?&gt;&lt;A/&gt;" followed by a start of "&lt;?xml…?&gt;&lt;B&gt;", the first piece
    /// is cut at the second declaration and returned. The second piece does not load, so it stays
    /// pending until a later read brings "&lt;/B&gt;". When no declaration has arrived yet, all the
    /// text is kept. Otherwise, text before the first declaration is discarded when the buffer is
    /// rewritten.
    /// </summary>
    private List<string> TakeCompleteMessages(string received)
    {
        _pendingReceived.Append(received);
        var text = _pendingReceived.ToString();
        var messages = new List<string>();
        var start = text.IndexOf("<?xml version");
        if (start == -1)
        {
            return messages;
        }

        var next = text.IndexOf("<?xml version", start + 1);
        while (next != -1)
        {
            // Bytes after the last '>' lead into the next message (e.g. its byte order mark) and
            // are dropped.
            var message = text.Substring(start, next - start);
            // Only the last piece is checked by LoadXml; earlier pieces are returned as they are.
            // A piece with no '>' becomes an empty string, which the handler drops as having no
            // XML.
            messages.Add(message.Substring(0, message.LastIndexOf('>') + 1));
            start = next;
            next = text.IndexOf("<?xml version", start + 1);
        }

        // The tail is returned only if it loads as a whole document. Otherwise it becomes the new
        // pending text.
        var last = text.Substring(start);
        try
        {
            new XmlDocument().LoadXml(last);
            messages.Add(last);
            last = string.Empty;
        }
        catch (XmlException)
        {
            // Not complete yet; kept until more data arrives.
        }

        _pendingReceived.Clear().Append(last);
        return messages;
    }

    /// <summary>
    /// Runs as queued work. It trims anything before the declaration, parses the document and
    /// dispatches on ChildNodes[1], which is the root element because node 0 is the declaration.
    /// Root names not listed in the switch are ignored.
    /// </summary>
    private async Task OnMessageReceivedAsync(string message)
    {
        await Task.Run(() =>
        {
            if (_isDisposed)
            {
                return;
            }

            // A message can start with leftover bytes before the XML declaration; everything
            // before it is dropped. A message that is not well-formed fails in LoadXml and is
            // logged.
            var posXml = message.IndexOf("<?xml version");
            if (posXml == -1)
            {
                Logger.Trace("No XML");
                return;
            }

            if (posXml > 0)
            {
                message = message.Substring(posXml);
            }

            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(message);
                // Two of the event names below share the accepted-call handler.
                switch (doc.ChildNodes[1]?.Name)
                {
                    case "EvtSocketConnected":
                        OnEvtSocketConnected(doc);
                        break;

                    case "AckEstablishConnection":
                        OnAckEstablishConnection(doc);
                        break;

                    case "AckTerminateConnection":
                        OnAckTerminateConnection(doc);
                        break;

                    case "EvtInCallAccepted":
                        OnInCallAccepted(doc);
                        break;

                    case "EvtInCallAcceptedOnOffhook": // Not documented!
                        OnInCallAccepted(doc);
                        break;

                    case "EvtInCallRejected":
                        OnInCallRejected(doc);
                        break;

                    case "EvtCallEnded":
                        OnCallEnded(doc);
                        break;

                    case "EvtHeadsetConnected":
                        OnHeadsetConnected(doc);
                        break;

                    case "EvtHeadsetDisconnected":
                        OnHeadsetDisconnected(doc);
                        break;

                    case "EvtOffHook":
                        OnHeadsetOffHook(doc);
                        break;

                    case "EvtOnHook":
                        OnHeadsetOnHook(doc);
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    /// <summary>
    /// Searches the whole document. The text is returned only when exactly one element with that
    /// tag exists. None, or several, give an empty string.
    /// </summary>
    private static string GetValue(XmlDocument doc, string tagName)
    {
        var value = string.Empty;
        try
        {
            var nodeList = doc.GetElementsByTagName(tagName);
            if (nodeList.Count == 1)
            {
                value = nodeList.Item(0)?.InnerText;
            }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }

        return value;
    }

    /// <summary>
    /// Returns -1 when the tag is missing, repeated or not an integer. For ReturnCode, that makes a
    /// missing value count as a failure.
    /// </summary>
    private static int GetIntValue(XmlDocument doc, string tagName)
    {
        var strValue = GetValue(doc, tagName);
        if (string.IsNullOrEmpty(strValue))
        {
            return -1;
        }

        if (!int.TryParse(strValue, out var intValue))
        {
            return -1;
        }

        return intValue;
    }

    private static int GetReturnCode(XmlDocument doc)
    {
        return GetIntValue(doc, "ReturnCode");
    }

    /// <summary>
    /// Only return code 0 marks the socket as established. The flag has to be set before
    /// SendEstablishConnectionRequest, because SendXmlString sends nothing while it is false. The
    /// request is sent with an empty icon path.
    /// </summary>
    private void OnEvtSocketConnected(XmlDocument doc)
    {
       var returnCode = GetReturnCode(doc);
       Logger.Trace("{0}",returnCode);
        if (returnCode != 0)
        {
            return;
        }

        _socketConnectionEstablished = true;

        SendEstablishConnectionRequest(_softPhoneNameForEposSdk, "");
    }

    /// <summary>
    /// The SFID is stored before it is checked. If it is empty, the softphone stays unregistered
    /// and the next watchdog tick reconnects. The registered flag is set before the login request
    /// because that request is skipped without it.
    /// </summary>
    private void OnAckEstablishConnection(XmlDocument doc)
    {
        try
        {
            _softPhoneId = GetValue(doc, "SFID");
            Logger.Trace("SoftPhone ID: " + _softPhoneId);
            if (string.IsNullOrEmpty(_softPhoneId))
            {
                Logger.Error("Did not receive a SoftPhone ID.");
                return;
            }

            _softPhoneRegistered = true;
            SendReqSfLoggedInRequest();
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// The CallID from the SDK is used only when a call was ringing: it becomes the connected id,
    /// or 0 if it does not parse. The event is raised whenever no call is marked connected, even if
    /// none was ringing. When a call is already connected, the method returns without raising it.
    /// </summary>
    private void OnInCallAccepted(XmlDocument doc)
    {
        try
        {
            if (!int.TryParse(GetValue(doc, "CallID"), out var callId))
            {
                callId = 0;
            }

            Logger.Info($"EPOS: Incoming call {callId} accepted");
            if (_isConnected)
            {
                return;
            }

            if (_isRinging)
            {
                _connectedCallId = callId;
                _isConnected = true;
                _isRinging = false;
            }

            IncomingCallAccepted?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Clears ringing when it is set and always raises IncomingCallRejected. A connected call is
    /// left as it is.
    /// </summary>
    private void OnInCallRejected(XmlDocument doc)
    {
        try
        {
            if (!int.TryParse(GetValue(doc, "CallID"), out var callId))
            {
                callId = 0;
            }

            if (_isRinging)
            {
                _isRinging = false;
            }

            Logger.Info($"EPOS: Incoming call {callId} rejected");

            IncomingCallRejected?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }


    /// <summary>
    /// Every off-hook event is answered with return code 1 and its IDForResponse echoed back. The
    /// answer is skipped when not registered.
    /// </summary>
    private void OnHeadsetOffHook(XmlDocument doc)
    {
        try
        {
            var idForResponse = GetValue(doc, "IDForResponse");
            Logger.Trace("ID for response: " + idForResponse);
            Logger.Trace("Reject 'out of call' off hook event");
            SendRespOffHookRequest(idForResponse, 1);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }


    /// <summary>
    /// EvtOnHook is recognised by the dispatcher and leaves all state unchanged.
    /// </summary>
    private void OnHeadsetOnHook(XmlDocument doc)
    {
    }

    /// <summary>
    /// Raises CallEnded but keeps _isConnected. The local call flags are cleared only by
    /// SetHeadsetInactive or by a new ringing call.
    /// </summary>
    private void OnCallEnded(XmlDocument doc)
    {
        try
        {
            Logger.Info("EPOS: Call ended");

            CallEnded?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Headsets are keyed by HeadsetPath. An empty path is ignored, and a path already in the set
    /// is logged as a warning and not counted twice.
    /// </summary>
    private void OnHeadsetConnected(XmlDocument doc)
    {
        // <XMLOutput xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <EvtHeadsetConnected>
        //      <SFID>Program 43</SFID>
        //      <HeadsetName>SC 160 ALL LEDs</HeadsetName>
        //      <HeadsetType>SC160Series LEDs</HeadsetType>
        //      <HeadsetPath>AC=10168&amp;DC=43690&amp;SN=DA4C120938&amp;FID=&quot;&quot;</HeadsetPath>
        //   </EvtHeadsetConnected>
        // </XMLOutput>>
        try
        {
            var headsetName = GetValue(doc, "HeadsetName");
            var headsetType = GetValue(doc, "HeadsetType");
            var headsetPath = GetValue(doc, "HeadsetPath");
            Logger.Trace($"Headset connected: {headsetName}, {headsetType}, {headsetPath}");
            if (string.IsNullOrEmpty(headsetPath))
            {
                return;
            }

            if (_connectedHeadsets.Contains(headsetPath))
            {
                Logger.Warn("Headset was already connected: " + headsetPath);
                return;
            }

            Logger.Info("Headset connected: "+headsetName+", "+headsetType);
            _connectedHeadsets.Add(headsetPath);
            Logger.Trace($"Connected headsets: {_connectedHeadsets.Count}");
            IsHeadsetConnected = _connectedHeadsets.Count != 0;
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// A disconnect for a path that was never recorded, or that has an empty path, changes nothing.
    /// </summary>
    private void OnHeadsetDisconnected(XmlDocument doc)
    {
        try
        {
            var headsetName = GetValue(doc, "HeadsetName");
            var headsetType = GetValue(doc, "HeadsetType");
            var headsetPath = GetValue(doc, "HeadsetPath");
            Logger.Trace($"Headset disconnected: {headsetName}, {headsetType}, {headsetPath}");
            if (string.IsNullOrEmpty(headsetPath))
            {
                return;
            }

            if (!_connectedHeadsets.Contains(headsetPath))
            {
                return;
            }

            Logger.Info("Headset disconnected: " + headsetName+", "+headsetType);
            _connectedHeadsets.Remove(headsetPath);
            Logger.Trace($"Connected headsets: {_connectedHeadsets.Count}");
            IsHeadsetConnected = _connectedHeadsets.Count != 0;
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Clears the SFID and registration. The socket flag is left set, so
    /// SendEstablishConnectionRequest could still send on this socket.
    /// </summary>
    private void OnAckTerminateConnection(XmlDocument doc)
    {
        try
        {
            Logger.Trace("");
            _softPhoneId = string.Empty;
            _softPhoneRegistered = false;
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Each call uses up a number, even when SendXmlString later drops the request because the
    /// socket is not established.
    /// </summary>
    private string GetRequestIdTag()
    {
        return $"<ReqID>{_requestId++}</ReqID>";
    }

    private string GetSoftPhoneIdTag()
    {
        return "<SFID>" + _softPhoneId + "</SFID>";
    }

    /// <summary>
    /// The one request that does not require registration, because registration comes from its
    /// acknowledgement. It still needs an established socket. The name and iconPath are written as
    /// raw text; SendXmlString parses the result, so a value containing '&amp;' or '&lt;' fails
    /// there and the socket is closed.
    /// </summary>
    private void SendEstablishConnectionRequest(string name, string iconPath)
    {
        //<ReqEstablishConnection xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //    <ReqID>1</ReqID>
        //    <SFName>Test</SFName>
        //    <SFIconImage></SFIconImage>
        //    <OffHookSupport>No</OffHookSupport>
        //    <MuteSupport>No</MuteSupport>
        //    <HoldSupport>No</HoldSupport>
        //    <RedialSupport>No</RedialSupport>
        // </ReqEstablishConnection>
        try
        {
            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqEstablishConnection" + NamespaceSuffix + ">");
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<SFName>" + name + "</SFName>");
            sw.WriteLine("<SFIconImage>" + iconPath + "</SFIconImage>");
            sw.WriteLine("<OffHookSupport>No</OffHookSupport>");
            sw.WriteLine("<MuteSupport>No</MuteSupport>");
            sw.WriteLine("<HoldSupport>No</HoldSupport>");
            sw.WriteLine("<RedialSupport>No</RedialSupport>");
            sw.WriteLine("</ReqEstablishConnection>");
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Skipped unless registered. The flag is cleared right after sending, so any request that
    /// needs registration and is sent after this, logout included, is skipped.
    /// </summary>
    private void SendTerminateConnectionRequest()
    {
        // <ReqTerminateConnection xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>1</ReqID>
        // </ReqTerminateConnection>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqTerminateConnection" + NamespaceSuffix + ">");
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine("</ReqTerminateConnection>");
            SendXmlString(sw.ToString());
            _softPhoneRegistered = false; // no AckTerminateConnection
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Sent once the SFID is known. Like the requests below, it writes SFID before ReqID.
    /// </summary>
    private void SendReqSfLoggedInRequest()
    {
        // <ReqSFLoggedIn xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //    <SFID>Test 10</SFID>
        //    <ReqID>3001</ReqID>
        // </ReqSFLoggedIn>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqSFLoggedIn" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("</ReqSFLoggedIn>");
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Sent by SetHeadsetRingingAsync with the newly allocated ringing id. The caller name is left
    /// empty.
    /// </summary>
    private void SendReqIncomingCallRequest(string callId)
    {
        // <ReqIncomingCall xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3002</ReqID>
        //   <CallID>1</CallID>
        //   <CallerName></CallerName>
        // </ReqIncomingCall>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqIncomingCall" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("<CallerName></CallerName>");
            sw.WriteLine("</ReqIncomingCall>");
            Logger.Info("EPOS: Set ringing  " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Sent by SetHeadsetConnectedAsync when a ringing call becomes connected. It carries the
    /// ringing call's id.
    /// </summary>
    private void SendReqIncomingCallAcceptedRequest(string callId)
    {
        // <ReqInCallAccepted xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3003</ReqID>
        //   <CallID>1</CallID>
        // </ReqInCallAccepted>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqInCallAccepted" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("</ReqInCallAccepted>");
            Logger.Info("EPOS: Set connected " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Sent by SetHeadsetInactiveAsync for the connected call, and also when SetHeadsetRingingAsync
    /// ends a connected call before ringing again.
    /// </summary>
    private void SendReqCallEndedRequest(string callId)
    {
        // <ReqCallEnded xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3004</ReqID>
        //   <CallID>1</CallID>
        // </ReqCallEnded>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqCallEnded" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("</ReqCallEnded>");
            Logger.Info("EPOS: Set call ended " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Sent by SetHeadsetInactiveAsync when a ringing call is dropped before it was connected.
    /// </summary>
    private void SendReqInCallRejectedRequest(string callId)
    {
        // <ReqInCallRejected xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3005</ReqID>
        //   <CallID>1</CallID>
        // </ReqInCallRejected>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqInCallRejected" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("</ReqInCallRejected>");
            Logger.Info("EPOS: Set call rejected " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// SetHeadsetConnectedAsync sends this followed by ReqOutCallAccepted, both with the same new
    /// id, when the headset becomes connected without having rung.
    /// </summary>
    private void SendReqOutgoingCallRequest(string callId)
    {
        // <ReqOutgoingCall xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3006</ReqID>
        //   <CallID>1</CallID>
        //   <CallerName></CallerName>
        // </ReqOutgoingCall>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqOutgoingCall" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("<CallerName></CallerName>");
            sw.WriteLine("</ReqOutgoingCall>");
            Logger.Info("EPOS: Set outgoing call  " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private void SendReqOutCallAcceptedRequest(string callId)
    {
        // <ReqOutCallAccepted xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3007</ReqID>
        //   <CallID>1</CallID>
        // </ReqOutCallAccepted>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqOutCallAccepted" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("</ReqOutCallAccepted>");
            Logger.Info("EPOS: Set outgoing call accepted " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private void SendReqOutCallRejectedRequest(string callId)
    {
        // <ReqOutCallRejected xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3008</ReqID>
        //   <CallID>1</CallID>
        // </ReqOutCallRejected>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqOutCallRejected" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("</ReqOutCallRejected>");
            Logger.Info("EPOS: Set outgoing call rejected  " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private void SendReqCallFailedRequest(string callId, string reason)
    {
        // <ReqCallFailed xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3009</ReqID>
        //   <CallID>1</CallID>
        //   <Reason>dead end</Reason>
        // </ReqCallFailed>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqCallFailed" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("<CallID>" + callId + "</CallID>");
            sw.WriteLine("<Reason>" + reason + "</Reason>");
            sw.WriteLine("</ReqCallFailed>");
            Logger.Info("EPOS: Set call failed " + callId);
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// A response, so it carries no ReqID. It echoes the IDForResponse of the event being answered,
    /// together with the caller's return code.
    /// </summary>
    private void SendRespOffHookRequest(string idForResponse, int returnCode)
    {
        // <RespOffHook xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <IDForResponse></IDForResponse> 
        //   <ReturnCode>3</ReturnCode> 
        // </RespOffHook>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<RespOffHook" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine("<IDForResponse>" + idForResponse + "</IDForResponse>");
            sw.WriteLine($"<ReturnCode>{returnCode}</ReturnCode>");
            sw.WriteLine("</RespOffHook>");
            Logger.Info("EPOS: Send reject 'Start call'");
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Must run before SendTerminateConnectionRequest, because that request clears the registration
    /// this one checks.
    /// </summary>
    private void SendReqSfLoggedOutRequest()
    {
        // <ReqSFLoggedOut xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        //   <SFID>Test 10</SFID>
        //   <ReqID>3013</ReqID>
        // </ReqSFLoggedOut>
        try
        {
            if (!_softPhoneRegistered)
            {
                Logger.Trace("SoftPhone not registered.");
                return;
            }

            var sw = new StringWriter();
            sw.WriteLine(XmlHeader);
            sw.WriteLine("<ReqSFLoggedOut" + NamespaceSuffix + ">");
            sw.WriteLine(GetSoftPhoneIdTag());
            sw.WriteLine(GetRequestIdTag());
            sw.WriteLine("</ReqSFLoggedOut>");
            SendXmlString(sw.ToString());
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// The single send path for all requests. It sends nothing after terminate or before
    /// EvtSocketConnected. The text is parsed and saved again through an XmlTextWriter, and the
    /// resulting bytes are sent on the current socket with a blocking Send. Any failure, in parsing
    /// or in sending, closes the socket and clears the flags, and the watchdog then reconnects.
    /// </summary>
    private void SendXmlString(string xmlString)
    {
        try
        {
            if (_isDisposed)
            {
                return;
            }

            if (!_socketConnectionEstablished)
            {
                Logger.Trace("Socket not connected to listener port");
                return;
            }

            Logger.Trace("\n>>--EPOS-->>\n" + xmlString);
            // Passing the text through XmlDocument checks that it is well-formed before sending
            // and re-encodes it as UTF-8. A parse error is caught below and closes the socket.
            var ms = new MemoryStream();
            var doc = new XmlDocument();
            doc.LoadXml(xmlString);
            var xmlTextWriter = new XmlTextWriter(ms, Encoding.UTF8);
            doc.Save(xmlTextWriter);
            var sendBytes = ms.ToArray();
            // Checked after encoding because CleanUpSocket can set the socket to null from another
            // thread at any time.
            if (_tcpSocket == null)
            {
                return;
            }

            _tcpSocket.Send(sendBytes);
        }
        catch (Exception e)
        {
            Logger.Error(e);
            CleanUpSocket(true);
        }
    }

    /// <summary>
    /// Returns at once. The state change and any request happen later, when the queue runs the
    /// item.
    /// </summary>
    internal void SetHeadsetRinging()
    {
        Enqueue(SetHeadsetRingingAsync);
    }

    /// <summary>
    /// Does nothing while already ringing. A connected call is ended first, which sends
    /// ReqCallEnded. Then a new id is allocated and the ringing request is sent. The ringing flag
    /// is set even when that request is skipped for lack of registration.
    /// </summary>
    private async Task SetHeadsetRingingAsync()
    {
        if (_isRinging)
        {
            return;
        }

        if (_isConnected)
        {
            await SetHeadsetInactiveAsync();
        }

        _ringingCallId = GetNextCallId();
        _isRinging = true;
        SendReqIncomingCallRequest(_ringingCallId.ToString());
    }

    internal void SetHeadsetConnected()
    {
        Enqueue(SetHeadsetConnectedAsync);
    }

    /// <summary>
    /// Does nothing while already connected. A ringing call becomes connected under its ringing id
    /// with one accepted request. Otherwise a new id is allocated and sent as an outgoing call that
    /// is immediately accepted.
    /// </summary>
    private async Task SetHeadsetConnectedAsync()
    {
        await Task.Run(() =>
        {
            if (_isConnected)
            {
                return;
            }

            if (_isRinging)
            {
                _connectedCallId = _ringingCallId;
                _isConnected = true;
                _isRinging = false;
                SendReqIncomingCallAcceptedRequest(_connectedCallId.ToString());
                return;
            }

            _connectedCallId = GetNextCallId();
            _isConnected = true;
            SendReqOutgoingCallRequest(_connectedCallId.ToString());
            SendReqOutCallAcceptedRequest(_connectedCallId.ToString());
        });
    }

    internal void SetHeadsetInactive()
    {
        Enqueue(SetHeadsetInactiveAsync);
    }

    /// <summary>
    /// Can send two requests: a rejection if a call was ringing, then an end if a call was
    /// connected. Both flags are cleared whether or not the requests go out.
    /// </summary>
    private async Task SetHeadsetInactiveAsync()
    {
        await Task.Run(() =>
        {
            if (_isRinging)
            {
                _isRinging = false;
                SendReqInCallRejectedRequest(_ringingCallId.ToString());
            }

            if (_isConnected)
            {
                _isConnected = false;
                SendReqCallEndedRequest(_connectedCallId.ToString());
            }
        });
    }

    /// <summary>
    /// Wraps after 1000. For example, when the counter is 1000 it returns 1000 and moves to 1001,
    /// and the next call sees a value above 1000, resets to 1 and returns 1.
    /// </summary>
    private int GetNextCallId()
    {
        if (_nextCallId > 1000)
        {
            _nextCallId = 1;
        }

        return _nextCallId++;
    }

    /// <summary>
    /// Runs each queued factory and awaits the task it returns.
    /// </summary>
    protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
    {
        await queuedObject.Invoke();
    }
}
