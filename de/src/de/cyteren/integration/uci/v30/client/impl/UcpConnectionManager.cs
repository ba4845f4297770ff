/*
 * Keeps a client logged in to a UCP server over a UcpTransport and tells registered listeners when
 * the link goes up, goes down or fails to come up. connect opens the transport, fetches the
 * connection and service request proxies, logs in and subscribes to connection events, then starts
 * a daemon timer; connectAsync leaves the first attempt to that timer. About every 30 seconds the
 * timer sends keepAlive while attached, or retries the whole open-and-attach sequence while not.
 * The attached, started and failedAttempts fields are shared by caller threads, the timer thread
 * and transport callbacks; connect, connectAsync, disconnect, checkConnectionState, the timer
 * handler and the state setter lock the instance. disconnect stops the timer before logging out
 * and closing the transport.
 */
namespace de.cyteren.integration.uci.v30.client.impl
{
    [global::IKVM.Attributes.Implements(new string[] { "de.cyteren.integration.uci.v30.client.UciConnectionRequests", "de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents" })]
    public class UcpConnectionManager : global::java.lang.Object, global::de.cyteren.integration.uci.v30.client.UciConnectionRequests, global::de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents
    {
        // Shared logger, created in the static constructor; the nested classes reach it through
        // getLog.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::org.apache.logging.log4j.Logger log;

        // Interval in milliseconds between timer runs; startReconnectTimer uses the same 30000
        // value as its period and as the delayed first run after connect.
        private const long PROBE_INTERVAL = (long)30000L;

        // Set only by the constructor; it is reopened on every open-and-attach attempt and closed
        // by disconnect.
        private global::de.cyteren.integration.uci.v30.client.transport.UcpTransport transport;

        // Null while no timer runs; startReconnectTimer creates it only when null and
        // stopReconnectTimer cancels and clears it, so at most one timer exists per manager.
        private global::java.util.Timer reconnectTimer;

        // True only after login and event subscription both succeeded; it is cleared by detach, by
        // a failed or false keepAlive, by reset and by failed non-connection requests reported by
        // the transport. Changes go through setConnectionState so listeners hear of each change.
        private bool attached;

        // True from connect or connectAsync until disconnect; connect sets it even when its first
        // attempt throws, so the timer keeps retrying.
        private bool started;

        // Count of failed open-and-attach attempts since the last success; it wraps to 0 at 60 and
        // decides whether failures are logged at error or debug level.
        private int failedAttempts;

        // Request proxies fetched from the transport on each open and set to null when the
        // transport is closed.
        private global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpConnectionRequests connectionRequests;

        // Returned by getServiceRequests only after checkConnectionState has ensured an attached
        // link.
        private global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpServiceRequests serviceRequests;

        // Copy-on-write list, so notifications iterate over a snapshot while listeners are added
        // or removed from other threads; duplicates are kept.
        [global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/v30/client/UciConnectionEvents;>;")]
        private global::java.util.List connectionEventListeners;

        // Brings the link up on demand for callers that need it: an unstarted manager is started
        // through connect, and a started but detached one gets one direct attach attempt on the
        // caller's thread. A UcpConnectionFailedException from either attempt propagates after
        // listeners were told of it.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpNotConnectedException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 74, 104, 134, 104, 134, 104, 144 })]
        internal virtual void checkConnectionState()
        {
            if (!this.started)
            {
                this.connect();
            }
            if (!this.attached)
            {
                this.openTransportAndAttach();
            }
            // Reached when the attach attempt did not throw but left the state unattached, for
            // example when the link was marked down again during the attempt.
            if (!this.attached)
            {
                throw new global::de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpNotConnectedException("UCI Proxy is not connected to UCP server.");
            }
        }

        // Exposes the transport to other classes in the assembly without any connection check.
        internal virtual global::de.cyteren.integration.uci.v30.client.transport.UcpTransport getTransport()
        {
            return this.transport;
        }

        // Goes through checkConnectionState first, so a caller may trigger a synchronous connect
        // or attach and receives the proxy only when attached.
        [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpNotConnectedException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 244, 102 })]
        internal virtual global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpServiceRequests getServiceRequests()
        {
            this.checkConnectionState();
            return this.serviceRequests;
        }

        // Null listeners are rejected by Validate.notNull with a NullPointerException; a listener
        // added twice is notified twice per event.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 208, 146, 111 })]
        public virtual void addConnectionEventListener(global::de.cyteren.integration.uci.v30.client.UciConnectionEvents listener)
        {
            global::org.apache.commons.lang3.Validate.notNull((object)listener, "listener=null", new object[0]);
            this.connectionEventListeners.add((object)listener);
        }

        // Reads the flag without taking the instance lock, so it reports the last state set,
        // possibly while an attach or probe is in progress.
        public virtual bool getConnectionState()
        {
            return this.attached;
        }

        // Stores the new state and notifies listeners only when it differs from the previous one:
        // false while already false sends nothing, true after false sends
        // receiveConnectionState(true). The notification runs while the instance lock is held.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 125, 130, 103, 103, 105, 142 })]
        private void setConnectionState(bool value)
        {
            int num = value ? 1 : 0;
            int num2 = this.attached ? 1 : 0;
            this.attached = (num != 0);
            if ((this.attached ? 1 : 0) != num2)
            {
                this.sendReceiveConnectionState(this.attached);
            }
        }

        // Timer tick handler, run under the instance lock on the timer thread.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 88, 104, 134, 136, 177, 2, 193 })]
        private void onReconnectTimer()
        {
            // A tick that fires after disconnect cleared started does nothing.
            if (!this.started)
            {
                return;
            }
            if (this.attached)
            {
                this.probe();
            }
            // Checked again rather than using else, so a probe that clears attached leads to a
            // reattach in the same tick.
            if (!this.attached)
            {
                // Failures were already logged and passed to listeners by onConnectionFailed, so
                // the tick just ends and the next one retries.
                try
                {
                    this.openTransportAndAttach();
                }
                catch (global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException)
                {
                }
            }
        }

        // The try wraps the whole loop, so a listener that throws a java.lang.Exception stops
        // delivery to the listeners after it, and the exception is logged as a warning. Throwables
        // that do not map to java.lang.Exception, such as Java errors, are rethrown.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 58, 162, 127, 1, 103, 183, 2, 98, 145 })]
        private void sendReceiveConnectionState(bool connect)
        {
            try
            {
                global::java.util.Iterator iterator = this.connectionEventListeners.iterator();
                while (iterator.hasNext())
                {
                    global::de.cyteren.integration.uci.v30.client.UciConnectionEvents listener = (global::de.cyteren.integration.uci.v30.client.UciConnectionEvents)iterator.next();
                    listener.receiveConnectionState(connect);
                }
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Exception error = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (error == null)
                {
                    throw;
                }
                UcpConnectionManager.log.warn("sendReceiveConnectionState: Error while sending event to client.", error);
            }
        }

        // Registers a handler that marks the link down when the transport reports failed
        // non-connection requests; called once from the constructor.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 5, 243, 72 })]
        private void subscribeUcpTransportEvents()
        {
            this.transport.subscribeUcpTransportEvents(new UcpConnectionManager.TransportEventsHandler(this));
        }

        // Full bring-up sequence; attach uses both proxies, so they are fetched right after open
        // and again on every attempt.
        [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 86, 143, 107, 123, 123, 102, 216, 226, 61, 97, 103, 135 })]
        private void openTransportAndAttach()
        {
            UcpConnectionManager.log.debug("openTransportAndAttach: Connecting to UCP server...");
            try
            {
                this.transport.open();
                this.connectionRequests = (global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpConnectionRequests)this.transport.getUcpRequests((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpConnectionRequests>.Value);
                this.serviceRequests = (global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpServiceRequests)this.transport.getUcpRequests((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpServiceRequests>.Value);
                this.attach();
                // Runs only after attach() returned without an exception. It also resets the
                // failure counter.
                this.onConnectionEstablished();
            }
            catch (global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException ex)
            {
                this.onConnectionFailed(ex);
                throw;
            }
        }

        // Creates the daemon timer once, so it does not keep the process alive. start true delays
        // the first tick by 30000 ms since connect has just tried; start false runs it at once, so
        // connectAsync's first attempt happens on the timer thread. Later ticks follow with a
        // 30000 ms delay after each run.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 105, 162, 104, 143, 142, 113, 250, 75 })]
        private void startReconnectTimer(bool start)
        {
            int num = start ? 1 : 0;
            if (this.reconnectTimer == null)
            {
                UcpConnectionManager.log.debug("startReconnectTimer: Activating reconnect timer.");
                long firstTimeInterval = (long)(num == 0 ? 0u : 30000u);
                this.reconnectTimer = new global::java.util.Timer("UciProxyImpl.reconnectTimer", true);
                this.reconnectTimer.schedule((global::java.util.TimerTask)new UcpConnectionManager.ReconnectTimerTask(this), firstTimeInterval, (long)30000L);
            }
        }

        // Cancelling and clearing the field lets a later connect build a fresh timer, since a
        // cancelled java.util.Timer cannot take new tasks.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 121, 104, 143, 107, 135 })]
        private void stopReconnectTimer()
        {
            if (this.reconnectTimer != null)
            {
                UcpConnectionManager.log.debug("stopReconnectTimer: Deactivating reconnect timer.");
                this.reconnectTimer.cancel();
                this.reconnectTimer = null;
            }
        }

        // detach sends logout while the transport is still open, before close; the proxies are
        // dropped afterwards and fetched again on the next open.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 100, 143, 102, 107, 103, 135, 113 })]
        private void closeTransportAndDetach()
        {
            UcpConnectionManager.log.debug("closeTransportAndDetach: Disconnecting from UCP server...");
            this.detach();
            this.transport.close();
            this.connectionRequests = null;
            this.serviceRequests = null;
            UcpConnectionManager.log.info("closeTransportAndDetach: Successfully disconected from UCP server.");
        }

        // keepAlive's result becomes the state directly, so a false reply marks the link down just
        // like a communication error; either way listeners hear of the drop and the same tick
        // reattaches. The error is logged at debug level only when getLogConnectionError allows
        // it.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 129, 136, 255, 4, 70, 226, 59, 97, 103, 104, 208 })]
        private void probe()
        {
            if (this.attached)
            {
                try
                {
                    this.setConnectionState(this.connectionRequests.keepAlive());
                }
                catch (global::de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpCommunicationException ex)
                {
                    this.setConnectionState(false);
                    if (this.getLogConnectionError())
                    {
                        UcpConnectionManager.log.debug("probe: Exception while communicating with UCP sever.", (global::System.Exception)ex);
                    }
                }
            }
        }

        // Synchronous start: the first attempt runs on the caller's thread and its
        // UcpConnectionFailedException reaches the caller, but the finally block still starts the
        // timer and sets started, so retries continue in the background. A call while already
        // started returns without trying.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 46, 136, 138, 103, 103, 3, 130, 130 })]
        public virtual void connect()
        {
            if (!this.started)
            {
                try
                {
                    this.openTransportAndAttach();
                }
                finally
                {
                    this.startReconnectTimer(true);
                    this.started = true;
                }
            }
        }

        // Logs in, then subscribes this manager to connection events; attached becomes true only
        // after both. A login that returns false throws LOGIN_FAILED without a logout call, while
        // a subscription failure calls detach to log out first.
        [global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 142, 139, 108, 131, 118, 99, 112, 255, 6, 72, 255, 26, 58, 98, 102, 149, 223, 41, 255, 14, 69, 255, 10, 86, 229, 43, 98, 147, 98, 105, 105, 157, 243, 69, 243, 70, 102, 181 })]
        private void attach()
        {
            if (!this.attached)
            {
                try
                {
                    bool flag = this.connectionRequests.login();
                    if (!flag)
                    {
                        throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.LOGIN_FAILED, "Could not login at UCP server.");
                    }
                    try
                    {
                        // Exceptions mapping to java.lang.Exception here are turned into
                        // SUBSCRIBE_EVENTS_FAILED by the inner catch, with the original exception
                        // kept as cause, rather than going through the RPC-code mapping below.
                        flag = this.serviceRequests.subscribeEvents(global::de.cyteren.integration.uci.java.v30.UciServices.getServiceName((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents>.Value));
                        if (flag)
                        {
                            // This unregister-then-register pair runs on every successful
                            // subscription, including each reattach after a drop.
                            this.transport.unregisterUcpEventListener((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents>.Value);
                            this.transport.registerUcpEventListener((global::de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents)this, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents>.Value);
                        }
                    }
                    catch (global::System.Exception ex)
                    {
                        global::java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                        // Non-Exception throwables pass through unchanged; ordinary exceptions log
                        // out before being wrapped.
                        if (ex2 == null)
                        {
                            throw;
                        }
                        this.detach();
                        throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.SUBSCRIBE_EVENTS_FAILED, new global::java.lang.StringBuilder().append("Could not subscribe to events ").append(((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents>.Value).getName()).append(" at UCP server.").toString(), ex2);
                    }
                    // Attached becomes true only when both login and subscription succeed. A
                    // subscription result of false logs out and is reported with code 6.
                    if (!flag)
                    {
                        this.detach();
                        throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.SUBSCRIBE_EVENTS_FAILED, new global::java.lang.StringBuilder().append("Could not subscribe to events ").append(((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.events.UcpConnectionEvents>.Value).getName()).append(" at UCP server.").toString());
                    }
                    // flag is true here, so this marks the link up and notifies listeners if it
                    // was down.
                    this.setConnectionState(flag);
                }
                catch (global::de.cyteren.integration.uci.java.v30.exceptions.UciIllegalAccessException exception)
                {
                    throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.LOGIN_FAILED, "The user does not have the right to log in to UCI.", (global::System.Exception)exception);
                }
                catch (global::de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpCommunicationException exception2)
                {
                    // The RpcException cause picks the failure code: RPC code 2 gives
                    // NO_UCP_SERVER, code 5 gives AUTHENTICATION_FAILED, and any other code or
                    // cause gives TRANSPORT_FAILURE, carrying the cause when there is one and the
                    // communication exception otherwise.
                    global::System.Exception cause2 = global::java.lang.Throwable.instancehelper_getCause((global::System.Exception)exception2);
                    if (cause2 is global::de.cyteren.com.rpc.RpcException)
                    {
                        int num2 = ((global::de.cyteren.com.rpc.RpcException)cause2).getCode();
                        if (num2 == 2)
                        {
                            throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.NO_UCP_SERVER, "Transport is connected but there is no UCP server responding.", cause2);
                        }
                        if (num2 == 5)
                        {
                            throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, "Authentication failed at UCP server.", cause2);
                        }
                    }
                    throw new global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Failure during xml-rpc call.", (object)cause2 == null ? ((global::System.Exception)exception2) : cause2);
                }
            }
        }

        // Logs at info level on each successful attach, including every reconnect by the timer.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 124, 103, 113 })]
        private void onConnectionEstablished()
        {
            this.failedAttempts = 0;
            UcpConnectionManager.log.info("onConnectionEstablished: Connection to UCP server successfully initialized.");
        }

        // Logs the full exception at error level only while failedAttempts is 0 before the
        // increment, otherwise a short debug line.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 111, 104, 146, 143, 110, 106, 135, 105 })]
        private void onConnectionFailed(global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException exception)
        {
            if (this.getLogConnectionError())
            {
                UcpConnectionManager.log.error("onConnectionFailed: Connecting to UCP server failed.", (global::System.Exception)exception);
            }
            else
            {
                UcpConnectionManager.log.debug("onConnectionFailed: Connection to UCP server is not available.");
            }
            this.failedAttempts++;
            // Example: the first failure after a success logs an error and sets the counter to 1;
            // failures 2 to 60 log at debug, and the 60th resets it to 0, so the 61st logs an
            // error again. With only the timer retrying every 30000 ms that is about one error
            // entry per 30 minutes.
            if (this.failedAttempts >= 60)
            {
                this.failedAttempts = 0;
            }
            // Listeners get every failure, whatever the log level.
            this.sendReceiveConnectionError(exception);
        }

        // Clears attached first, so listeners hear of the drop even if logout then fails. Logout
        // is skipped when no proxy was fetched, and any java.lang.Exception from it is ignored so
        // detach completes; other throwables are rethrown.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 192, 103, 136, 223, 1, 226, 61, 225, 69 })]
        private void detach()
        {
            this.setConnectionState(false);
            if (this.connectionRequests != null)
            {
                try
                {
                    this.connectionRequests.logout();
                }
                catch (global::System.Exception ex)
                {
                    if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
                    {
                        throw;
                    }
                }
            }
        }

        // True when no attempt has failed since the last success or since the last wrap at 60.
        private bool getLogConnectionError()
        {
            return (this.failedAttempts != 0 ? 0 : 1) != 0;
        }

        // Same delivery rules as sendReceiveConnectionState: a listener that throws a
        // java.lang.Exception ends delivery for the listeners after it and is logged at warning
        // level.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 235, 127, 1, 103, 183, 2, 97, 144 })]
        private void sendReceiveConnectionError(global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException exception)
        {
            try
            {
                global::java.util.Iterator iterator = this.connectionEventListeners.iterator();
                while (iterator.hasNext())
                {
                    global::de.cyteren.integration.uci.v30.client.UciConnectionEvents listener = (global::de.cyteren.integration.uci.v30.client.UciConnectionEvents)iterator.next();
                    listener.receiveConnectionError(exception);
                }
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Exception error = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (error == null)
                {
                    throw;
                }
                UcpConnectionManager.log.warn("sendReceiveConnectionState: Error while sending event to client.", error);
            }
        }

        // The listener list exists before validation and the transport handler is registered last,
        // so transport callbacks find the fields set. No connection is made until connect,
        // connectAsync or a call to getServiceRequests.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 34, 232, 36, 235, 93, 146, 103, 104 })]
        public UcpConnectionManager(global::de.cyteren.integration.uci.v30.client.transport.UcpTransport ucpTransport)
        {
            this.connectionEventListeners = (global::java.util.List)new global::java.util.concurrent.CopyOnWriteArrayList();
            global::org.apache.commons.lang3.Validate.notNull((object)ucpTransport, "ucpTransport=null", new object[0]);
            this.transport = ucpTransport;
            this.subscribeUcpTransportEvents();
        }

        // Returns at once: the timer's first tick runs without delay on its own thread and
        // performs the first open-and-attach, whose outcome reaches the caller only through
        // listeners. Because this method holds the lock, that tick waits until started is set and
        // so does not return early.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 61, 104, 103, 135 })]
        public virtual void connectAsync()
        {
            if (!this.started)
            {
                this.startReconnectTimer(false);
                this.started = true;
            }
        }

        // Clearing started and cancelling the timer keep later ticks from reattaching; a tick
        // already running holds the lock, so this call waits for it to finish.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 72, 104, 103, 102, 136 })]
        public virtual void disconnect()
        {
            if (this.started)
            {
                this.started = false;
                this.stopReconnectTimer();
                this.closeTransportAndDetach();
            }
        }

        // Removes only the first occurrence, so a listener added twice must be removed twice.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 218, 146, 111 })]
        public virtual void removeConnectionEventListener(global::de.cyteren.integration.uci.v30.client.UciConnectionEvents listener)
        {
            global::org.apache.commons.lang3.Validate.notNull((object)listener, "listener=null", new object[0]);
            this.connectionEventListeners.remove((object)listener);
        }

        // Marks the link down without logging out or closing the transport; the next timer tick or
        // checkConnectionState then runs a fresh open, login and subscription.
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 1, 105 })]
        public virtual void reset()
        {
            this.setConnectionState(false);
        }

        // Static bridge that lets the nested timer task call the private tick handler.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTable(37)]
        internal static void invokeReconnectTimer(UcpConnectionManager owner)
        {
            owner.onReconnectTimer();
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        internal static global::org.apache.logging.log4j.Logger getLog()
        {
            return UcpConnectionManager.log;
        }

        // Goes through the synchronized setter, so transport callbacks update state under the
        // instance lock.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTable(37)]
        internal static void invokeSetConnectionState(UcpConnectionManager owner, bool value)
        {
            owner.setConnectionState(value);
        }

        // The logger is named after this class.
        [global::IKVM.Attributes.LineNumberTable(38)]
        static UcpConnectionManager()
        {
            UcpConnectionManager.log = global::org.apache.logging.log4j.LogManager.getLogger((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<UcpConnectionManager>.Value);
        }

        // Timer task that holds its manager and forwards each run to onReconnectTimer.
        [global::IKVM.Attributes.EnclosingMethod(null, "startReconnectTimer", "(Z)V")]
        internal class ReconnectTimerTask : global::java.util.TimerTask
        {
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
            internal UcpConnectionManager owner;

            [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { (global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Mandated) })]
            [global::IKVM.Attributes.LineNumberTable(157)]
            internal ReconnectTimerTask(UcpConnectionManager owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Catches and logs every exception, because an exception escaping a java.util.Timer
            /// task ends the timer thread and with it all later reconnect attempts.
            /// </summary>
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 111, 189, 2, 97, 144 })]
            public override void run()
            {
                try
                {
                    UcpConnectionManager.invokeReconnectTimer(this.owner);
                }
                catch (global::System.Exception ex)
                {
                    global::System.Exception unexpectedCondition = global::IKVM.Runtime.ByteCodeHelper.MapException<global::System.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    UcpConnectionManager.getLog().error("reconnectTimer.TimerTask.run: Caught unexpected exception/error.", unexpectedCondition);
                }
            }
        }

        // Receives request-failure callbacks from the transport; one instance is registered by the
        // constructor.
        [global::IKVM.Attributes.EnclosingMethod(null, "subscribeUcpTransportEvents", "()V")]
        internal class TransportEventsHandler : global::java.lang.Object, global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents
        {
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
            internal UcpConnectionManager owner;

            [global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { (global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Mandated) })]
            [global::IKVM.Attributes.LineNumberTable(375)]
            internal TransportEventsHandler(UcpConnectionManager owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Marks the link down only for RpcException failures of requests other than connection
            /// requests; connection-request failures are handled by probe and attach. Example: a
            /// service request failing with RpcException clears attached, listeners get false, and
            /// the next timer tick reattaches if the manager is started.
            /// </summary>
            [global::IKVM.Attributes.Signature("(Ljava/lang/Throwable;Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)V")]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 8, 117, 142 })]
            public virtual void ucpRequestFailed(global::System.Exception exception, global::java.lang.Class class_, global::java.lang.reflect.Method method)
            {
                if (!global::java.lang.Object.instancehelper_equals((object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.ucp.messages.requests.UcpConnectionRequests>.Value, (object)class_) && exception is global::de.cyteren.com.rpc.RpcException)
                {
                    UcpConnectionManager.invokeSetConnectionState(this.owner, false);
                }
            }
        }
    }
}
