/*
 * Manages one XMPP client connection on Smack's TCP transport. It validates and stores the
 * credentials, then connects and logs in either on demand or from a daemon timer that retries
 * every 60 seconds. connect, startConnects and startAsyncConnects all lead into doConnect. On
 * success, doConnect sends CONNECTION_ESTABLISHED to the listeners; on failure, onConnectionFailed
 * notifies them with an XmppConnectionException and then throws it. Public state-changing methods
 * and the timer task lock the same connector instance, so doConnect never runs twice at once. A
 * separate settings class prefixes user names with "UCI-".
 */
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;
using org.apache.logging.log4j;
using org.jivesoftware.smack;
using org.jivesoftware.smack.tcp;
using de.cyteren.security.auth;

namespace de.cyteren.com.xmpp.smack
{
public class XmppConnector : global::java.lang.Object
{
	private static Logger log;

	private const int RECONNECT_INTERVAL = 60;

	private XMPPTCPConnection connection;

	private string xmppUserName;

	private string xmppResource;

	private string xmppPassword;

	/// <summary>
	/// When true, connect() starts the retry timer, and ReconnectTask keeps the timer running even
	/// after a successful attempt.
	/// </summary>
	private bool xmppAutoReconnect;

	/// <summary>
	/// Null while no retry timer is active. startReconnectTimer creates at most one timer, and
	/// stopReconnectTimer cancels it and sets it back to null.
	/// </summary>
	private java.util.Timer reconnectTimer;

	/// <summary>
	/// Created on the first add. While it is null, both send methods do nothing.
	/// </summary>
	private java.util.List listenerList;

	static XmppConnector()
	{
		log = LogManager.getLogger(ClassLiteral<XmppConnector>.Value);
	}

	/// <summary>
	/// init runs first, so the lower-cased user name in this.xmppUserName is the one put into the
	/// connection configuration.
	/// </summary>
	public XmppConnector(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence, SSLContextSupport sslContextSupport)
	{
		init(xmppUserName, xmppResource, xmppPassword, xmppAutoReconnect);
		global::org.jivesoftware.smack.tcp.XMPPTCPConnectionConfiguration configuration_0 = XMPPTCPConnectionConfigurationFactory.createXmppConnectionConfiguration(this.xmppUserName, this.xmppPassword, xmppServerHostName, xmppServerHostName, xmppServerPort, xmppSendPresence, xmppUseSSL, sslContextSupport);
		connection = new global::org.jivesoftware.smack.tcp.XMPPTCPConnection(configuration_0);
	}

	/// <summary>
	/// Uses a connection the caller has already configured; this constructor builds no
	/// configuration of its own.
	/// </summary>
	public XmppConnector(XMPPTCPConnection connection, string xmppUserName, string xmppResource, string xmppPassword, bool xmppAutoReconnect)
	{
		init(java.lang.String.instancehelper_toLowerCase(xmppUserName), xmppResource, xmppPassword, xmppAutoReconnect);
		this.connection = connection;
	}

	public XmppConnector(XmppConnectionSettings xmppConnectionSettings)
	{
		init(xmppConnectionSettings.getUserName(), xmppConnectionSettings.getResource(), xmppConnectionSettings.getPassword(), xmppConnectionSettings.isAutoReconnect());
		global::org.jivesoftware.smack.tcp.XMPPTCPConnectionConfiguration configuration_0 = XMPPTCPConnectionConfigurationFactory.createXmppConnectionConfiguration(xmppConnectionSettings);
		connection = new global::org.jivesoftware.smack.tcp.XMPPTCPConnection(configuration_0);
	}

	public virtual XMPPConnection getConnection()
	{
		return connection;
	}

	/// <summary>
	/// Makes one synchronous attempt. If doConnect throws, the exception propagates and the timer
	/// is not started. With auto-reconnect, the timer's first run comes after 60000 ms.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void connect()
	{
		doConnect();
		if (xmppAutoReconnect)
		{
			startReconnectTimer(true);
		}
	}

	/// <summary>
	/// Does nothing when the connection is already both connected and authenticated. Otherwise it
	/// connects the transport if needed, then logs in if needed, and announces success only when
	/// both hold.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void doConnect()
	{
		if (!isConnected())
		{
			// This is a static Smack setting, so it applies to every roster created afterwards in
			// the process, not just this connection's.
			org.jivesoftware.smack.roster.Roster.setDefaultSubscriptionMode(org.jivesoftware.smack.roster.Roster.SubscriptionMode.accept_all);
			if (!connection.isConnected())
			{
				log.debug("doConnect: Trying to connect with XMPP server...");
				try
				{
					connection.connect();
				}
				catch (global::org.jivesoftware.smack.XMPPException ex)
				{
					XMPPException e0 = ByteCodeHelper.MapException<XMPPException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
					Exception exception = java.lang.Throwable.instancehelper_getCause(e0);
					if (exception == null)
					{
						exception = e0;
					}
					// Failure type 2 marks an unresolvable host; for example, an
					// UnknownHostException cause gives type 2, while any other cause gives 1.
					// Authentication failures use 3.
					int msgInfo = (exception is global::java.net.UnknownHostException) ? 2 : 1;
					// onConnectionFailed always throws, so a transport failure never reaches the
					// login step.
					onConnectionFailed(exception, "", msgInfo);
				}
				catch (global::org.jivesoftware.smack.SmackException ex)
				{
					SmackException e1 = ByteCodeHelper.MapException<SmackException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
					onConnectionFailed(e1, java.lang.Throwable.instancehelper_getMessage(e1), 1);
				}
				catch (global::java.io.IOException e3)
				{
					java.io.IOException iOException = ByteCodeHelper.MapException<java.io.IOException>(e3, ByteCodeHelper.MapFlags.NoRemapping);
					onConnectionFailed(iOException, java.lang.Throwable.instancehelper_getMessage(iOException), 1);
				}
				catch (global::java.lang.InterruptedException ex2)
				{
					// An interrupt is reported and thrown like the other failures, through
					// onConnectionFailed.
					java.lang.InterruptedException ie1 = ByteCodeHelper.MapException<java.lang.InterruptedException>(ex2, ByteCodeHelper.MapFlags.NoRemapping);
					onConnectionFailed(ie1, java.lang.Throwable.instancehelper_getMessage(ie1), 1);
					throw new global::java.lang.RuntimeException(ie1);
				}
			}
			if (!connection.isAuthenticated())
			{
				log.debug("doConnect: Trying to authenticate with XMPP server...");
				try
				{
					// A null or empty resource logs in without one. A non-empty resource is parsed
					// into a Resourcepart, which may reject invalid text.
					if (global::org.apache.commons.lang3.StringUtils.isEmpty(java.lang.CharSequence.Cast(xmppResource)))
					{
						connection.login(java.lang.CharSequence.Cast(xmppUserName), xmppPassword);
					}
					else
					{
						connection.login(java.lang.CharSequence.Cast(xmppUserName), xmppPassword, org.jxmpp.jid.parts.Resourcepart.from(xmppResource));
					}
				}
				catch (global::org.jivesoftware.smack.XMPPException ex3)
				{
					XMPPException e5 = ByteCodeHelper.MapException<XMPPException>(ex3, ByteCodeHelper.MapFlags.NoRemapping);
					Exception exception2 = java.lang.Throwable.instancehelper_getCause(e5);
					if (exception2 == null)
					{
						exception2 = e5;
					}
					// Shuts the transport down, so the next attempt starts from a fresh connect.
					// The retry timer keeps running.
					disconnectWithoutTimerStop();
					onConnectionFailed(exception2, "Authentication failed.", 3);
				}
				catch (global::java.lang.IllegalStateException)
				{
					disconnectWithoutTimerStop();
					// An IllegalStateException during login is treated as the link dropping; no
					// cause is passed on.
					onConnectionFailed(null, "XMPPConnection has been lost straight after beeing established.", 1);
				}
				catch (global::org.jivesoftware.smack.SmackException ex4)
				{
					SmackException e6 = ByteCodeHelper.MapException<SmackException>(ex4, ByteCodeHelper.MapFlags.NoRemapping);
					onConnectionFailed(e6, java.lang.Throwable.instancehelper_getMessage(e6), 1);
				}
				catch (global::java.io.IOException e8)
				{
					java.io.IOException iOException2 = ByteCodeHelper.MapException<java.io.IOException>(e8, ByteCodeHelper.MapFlags.NoRemapping);
					onConnectionFailed(iOException2, java.lang.Throwable.instancehelper_getMessage(iOException2), 1);
				}
				catch (global::java.lang.InterruptedException ex5)
				{
					java.lang.InterruptedException ie2 = ByteCodeHelper.MapException<java.lang.InterruptedException>(ex5, ByteCodeHelper.MapFlags.NoRemapping);
					onConnectionFailed(ie2, java.lang.Throwable.instancehelper_getMessage(ie2), 1);
					throw new global::java.lang.RuntimeException(ie2);
				}
			}
			// Both flags are checked again before announcing success, since both steps may have
			// been skipped or completed just now.
			if (isConnected())
			{
				onConnectionSucceeded();
			}
		}
	}

	/// <summary>
	/// Throws if the user name is null or empty, or if the password is null; an empty password is
	/// accepted. The user name is lower-cased, so "Alice" becomes "alice".
	/// </summary>
	private void init(string xmppUserName, string xmppResource, string xmppPassword, bool xmppAutoReconnect)
	{
		global::org.apache.commons.lang3.Validate.notEmpty(java.lang.CharSequence.Cast(xmppUserName), "xmppUserName=empty", new object[0]);
		global::org.apache.commons.lang3.Validate.notNull(xmppPassword, "xmppPassword=null", new object[0]);
		this.xmppUserName = java.lang.String.instancehelper_toLowerCase(xmppUserName);
		this.xmppResource = xmppResource;
		this.xmppPassword = xmppPassword;
		this.xmppAutoReconnect = xmppAutoReconnect;
		configureLogging();
	}

	/// <summary>
	/// Replaces any filter already set on that logger. Each new connector installs its own
	/// LogFilter instance.
	/// </summary>
	private void configureLogging()
	{
		// The java.util.logging logger is named after the connection class, so the filter affects
		// only records logged under that name.
		java.util.logging.Logger logger_1 = global::java.util.logging.Logger.getLogger(ClassLiteral<XMPPTCPConnection>.Value.getName());
		java.util.logging.Filter filter_1 = new LogFilter();
		logger_1.setFilter(filter_1);
	}

	/// <summary>
	/// Never returns normally; callers rely on it throwing to stop their flow. Example message:
	/// "Could not connect to XMPP server for user alice. Authentication failed."
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void onConnectionFailed(Exception cause, string errorText, int type)
	{
		errorText = new java.lang.StringBuilder().append("Could not connect to XMPP server for user ").append(xmppUserName).append(". ").append(errorText).toString();
		log.warn(errorText, cause);
		XmppConnectionException e0 = new XmppConnectionException(type, errorText, cause);
		sendConnectionFailure(e0);
		throw e0;
	}

	/// <summary>
	/// Returns at once. The first attempt runs on the timer thread with no delay, and further
	/// attempts follow every 60000 ms.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void startAsyncConnects()
	{
		startReconnectTimer(false);
	}

	/// <summary>
	/// The finally block starts the timer even when connect throws, with a 60000 ms delay. If
	/// connect already started a timer, this call changes nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void startConnects()
	{
		try
		{
			connect();
		}
		finally
		{
			startReconnectTimer(true);
		}
	}

	/// <summary>
	/// Stops the timer before shutting down, so a pending task cannot reconnect straight after the
	/// disconnect.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void disconnect()
	{
		stopReconnectTimer();
		disconnectWithoutTimerStop();
	}

	/// <summary>
	/// Sends CONNECTION_CLOSED only when the transport was connected; calling this on a closed
	/// connection sends no event.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void disconnectWithoutTimerStop()
	{
		if (connection.isConnected())
		{
			log.warn("disconnect: Disconnect from XMPP server.");
			connection.instantShutdown();
			sendConnectionEvent(XmppConnectionEvent.Codes.CONNECTION_CLOSED);
		}
	}

	/// <summary>
	/// Not synchronized. A connection that is connected but not yet logged in counts as not
	/// connected.
	/// </summary>
	public virtual bool isConnected()
	{
		return connection.isConnected() && connection.isAuthenticated();
	}

	/// <summary>
	/// Stops retrying, but leaves any current connection open.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void abortConnects()
	{
		stopReconnectTimer();
	}

	/// <summary>
	/// Does nothing if a timer already exists. With true, the first run waits 60000 ms; with false,
	/// it runs at once. Either way it repeats every 60000 ms on a daemon thread.
	/// </summary>
	private void startReconnectTimer(bool startImmediately_1)
	{
		if (reconnectTimer == null)
		{
			log.debug("startReconnectTimer: Activating reconnect timer.");
			java.util.TimerTask task_1 = new ReconnectTask(this);
			reconnectTimer = new java.util.Timer("XmppConnector.reconnectTimer", true);
			long waitTime_1 = 0L;
			if (startImmediately_1)
			{
				waitTime_1 = 60000L;
			}
			reconnectTimer.schedule(task_1, waitTime_1, 60000L);
		}
	}

	/// <summary>
	/// The field is reset to null because a cancelled java.util.Timer cannot schedule tasks again;
	/// the next start must create a new timer.
	/// </summary>
	private void stopReconnectTimer()
	{
		if (reconnectTimer != null)
		{
			log.debug("stopReconnectTimer: Deactivating reconnect timer.");
			reconnectTimer.cancel();
			reconnectTimer = null;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	private void onConnectionSucceeded()
	{
		log.info(new java.lang.StringBuilder().append("doConnect: Successfully connected to XMPP server for user ").append(xmppUserName).toString());
		sendConnectionEvent(XmppConnectionEvent.Codes.CONNECTION_ESTABLISHED);
	}

	/// <summary>
	/// Duplicates are kept, so a listener added twice receives each event twice.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void addXmppConnectorListener(XmppConnectorListener listener)
	{
		global::org.apache.commons.lang3.Validate.notNull(listener, "listener=null", new object[0]);
		if (listenerList == null)
		{
			listenerList = new java.util.LinkedList();
		}
		listenerList.add(listener);
	}

	/// <summary>
	/// Listeners are called in the order they were added, on the caller's thread, while the lock is
	/// held. If one listener throws, the rest are skipped.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void sendConnectionEvent(int eventCode)
	{
		if (listenerList != null)
		{
			XmppConnectionEvent event_0 = new XmppConnectionEvent(eventCode);
			global::java.util.Iterator iterator_1 = listenerList.iterator();
			while (iterator_1.hasNext())
			{
				XmppConnectorListener listener = (XmppConnectorListener)iterator_1.next();
				listener.onConnectionEvent(this, event_0);
			}
		}
	}

	/// <summary>
	/// Runs before onConnectionFailed throws, so listeners hear of a failure even when the caller
	/// swallows the exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void sendConnectionFailure(XmppConnectionException cause)
	{
		if (listenerList != null)
		{
			global::java.util.Iterator iterator_1 = listenerList.iterator();
			while (iterator_1.hasNext())
			{
				XmppConnectorListener listener = (XmppConnectorListener)iterator_1.next();
				listener.onConnectionFailure(this, cause);
			}
		}
	}

	/// <summary>
	/// Removes only one occurrence; a listener that is not registered is ignored.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public virtual void removeXmppConnectorListener(XmppConnectorListener listener)
	{
		global::org.apache.commons.lang3.Validate.notNull(listener, "listener=null", new object[0]);
		if (listenerList != null)
		{
			listenerList.remove(listener);
		}
	}

	/// <summary>
	/// Runs doConnect on the timer thread under the connector's lock.
	/// </summary>
	private sealed class ReconnectTask : global::java.util.TimerTask
	{
		private readonly XmppConnector connector;

		internal ReconnectTask(XmppConnector connector)
		{
			this.connector = connector;
		}

		public override void run()
		{
			// An XmppConnectionException has already been logged and sent to listeners, so it is
			// silently dropped. Other exceptions are logged. Both are caught because a
			// java.util.Timer stops for good if its task throws.
			try
			{
				lock (connector)
				{
					connector.doConnect();
					// Without auto-reconnect, the timer stops after the first attempt that does
					// not throw; failed attempts keep it retrying.
					if (!connector.xmppAutoReconnect)
					{
						connector.stopReconnectTimer();
					}
				}
			}
			catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException)
			{
			}
			catch (Exception ex)
			{
				java.lang.Exception e0 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e0 == null)
				{
					throw;
				}
				log.error("TimerTask.run: Error in reconnect timer.", e0);
			}
		}
	}

	/// <summary>
	/// Drops only INFO records whose message starts with the given text. Records at other levels,
	/// or with other messages, pass through.
	/// </summary>
	private sealed class LogFilter : global::java.util.logging.Filter
	{
		public bool isLoggable(global::java.util.logging.LogRecord record)
		{
			return !(global::java.util.logging.Level.INFO.equals(record.getLevel()) && java.lang.String.instancehelper_startsWith(record.getMessage(), "Exception while waiting for closing stream element"));
		}
	}
}
}

namespace de.cyteren.com.xmpp.smack
{
public class XmppUserConnectionSettings : global::java.lang.Object
{
	private string userName;

	private string password;

	private bool sendPresence;

	private bool autoReconnect;

	/// <summary>
	/// The user name gets a "UCI-" prefix; for example, "alice" becomes "UCI-alice". The password
	/// and flags are stored as given.
	/// </summary>
	public XmppUserConnectionSettings(string userName, string password, bool autoReconnect, bool sendPresence)
	{
		this.userName = new java.lang.StringBuilder().append("UCI-").append(userName).toString();
		this.password = password;
		this.sendPresence = sendPresence;
		this.autoReconnect = autoReconnect;
	}

	public virtual bool isSendPresence()
	{
		return sendPresence;
	}

	public virtual bool isAutoReconnect()
	{
		return autoReconnect;
	}

	public virtual string getUserName()
	{
		return userName;
	}

	public virtual string getPassword()
	{
		return password;
	}
}
}
