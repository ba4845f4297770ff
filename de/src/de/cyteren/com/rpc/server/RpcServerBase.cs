namespace de.cyteren.com.rpc.server
{
	using System.Runtime.CompilerServices;
	using RpcAuthTokenConverter = de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter;
	using RpcAuthToken = de.cyteren.com.rpc.common.authentication.RpcAuthToken;
	using RpcException = de.cyteren.com.rpc.RpcException;
	using RpcTransportToken = de.cyteren.com.rpc.common.RpcTransportToken;
	using LogManager = org.apache.logging.log4j.LogManager;
	using Logger = org.apache.logging.log4j.Logger;
	using Thread = java.lang.Thread;
	using Runtime = java.lang.Runtime;
	using CountDownLatch = java.util.concurrent.CountDownLatch;

	/// <summary>
	/// {@code RpcServerBase} is the base of the available {@code RpcServer} implementations. It holds common 
	/// attributes and provides general functionality.
	/// </summary>
	public abstract class RpcServerBase : RpcServer
	{

		/// <summary>
		/// Shared by the shutdown hook classes below.
		/// </summary>
		private static readonly Logger LOGGER = LogManager.getLogger(typeof(RpcServerBase));

		/// <summary>
		/// the rpc object registry used by this rpc server </summary>
		protected internal RpcObjectRegistry processorRegistry;

		/// <summary>
		/// an optional converter for transport tokens </summary>
		protected internal RpcAuthTokenConverter authTokenConverter;

		/// <summary>
		/// flag to control whether is rpc server is running or not </summary>
		protected internal bool running;

		/// <summary>
		/// The registry and converter start as null. A subclass or setter must supply the registry.
		/// </summary>
		public RpcServerBase()
		{
		}

		/// <summary>
		/// Called from the static constructors of the subclasses before their own static setup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void __clinit()
		{
		}

		/// <summary>
		/// Shuts down the RPC server implementation. This method provides the actual implementation of shutting down
		/// the RPC server.
		/// </summary>
		/// <exception cref="RpcException"> if the RPC server cannot be shut down properly </exception>
		protected internal abstract void shutdownImpl();

		/// <summary>
		/// Starts up the RPC server implementation. This method provides the actual implementation of starting up
		/// the RPC server.
		/// </summary>
		/// <exception cref="RpcException"> if the RPC server cannot be started up properly </exception>
		protected internal abstract void startupImpl();

		/// <summary>
		/// Returns the the server address. The server starts listening for incoming RPC calls at the
		/// specified address.
		/// </summary>
		/// <returns> the transport token equivalent to the address the rpc server listens on, not {@code
		///         null} </returns>
		public abstract RpcTransportToken? getServerAddress();

		/// <summary>
		/// Get the current RPC processor registry.
		/// </summary>
		public virtual RpcObjectRegistry? getRegistry()
		{
			return processorRegistry;
		}

		public virtual void setRegistry(RpcObjectRegistry? registry)
		{
			this.processorRegistry = registry;
		}

		/// <returns> the authentication token converter in use, may be {@code null} </returns>
		public virtual RpcAuthTokenConverter? getAuthTokenConverter()
		{
			return authTokenConverter;
		}

		/// <returns> {@code true} if authentication is enabled, {@code false} otherwise </returns>
		public virtual bool isAuthenticationEnabled()
		{
			// Authentication is on exactly when a converter is set. No separate flag exists.
			return authTokenConverter != null;
		}

		public virtual void disableAuthentication()
		{
			authTokenConverter = null;
		}


		/// <returns> {@code true} if the RPC server is running, {@code false} otherwise </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool isRunning()
		{
			return running;
		}

		/// <summary>
		///{@inheritDoc}
		/// </summary>
		/// <exception cref="RpcException"> {@inheritDoc} </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void startup()
		{

			// A second startup call is a no-op. running is set only after startupImpl returns, so
			// a throwing startupImpl leaves the server marked as not running, and a later startup
			// call will try again.
			if (!running)
			{
				startupImpl();
				running = true;
			}
		}

		/// <summary>
		///{@inheritDoc}
		/// </summary>
		/// <exception cref="RpcException"> {@inheritDoc} </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void shutdown()
		{

			// Calling shutdown when not running only logs, so repeated or concurrent shutdown
			// calls are harmless.
			if (running)
			{
				LOGGER.debug("shutdown: Shutting down RPC server...");
				shutdownImpl();
				// If shutdownImpl throws, running stays true and a later shutdown call will retry.
				running = false;
				LOGGER.debug("shutdown: RPC server shut down.");
			}
			else
			{
				LOGGER.info("shutdown: RPC server is currently not running.");
			}
		}

		/// <summary>
		/// {@inheritDoc} This method starts the RPC server, waits (blocks) until the process is shutting down and
		/// then shuts the server down.
		/// </summary>
		/// <exception cref="RpcException"> when the RPC server could not be started or shut down </exception>
		/// <exception cref="InterruptedException"> if the current thread was interrupted </exception>
		public virtual void runAndWait()
		{

			startup();

			CountDownLatch shutdownLatch = new CountDownLatch(1);
			// The hook is added only after a successful startup. It releases the latch and shuts
			// down too, so the process does not end before the shutdown is done; the second of the
			// two shutdown calls only logs.
			Runtime.getRuntime().addShutdownHook(new ShutdownLatchHook(this, shutdownLatch));

			// wait until CountDownlLatch is decremented by shoutdown hook thread, CountDownLatch.countDown()

			shutdownLatch.@await();

			// Runs on this thread once the latch opens, that is, after process shutdown has begun.
			shutdown();
		}

		internal class ShutdownLatchHook : Thread
		{
			private readonly RpcServerBase outerInstance;

			private java.util.concurrent.CountDownLatch shutdownLatch;

			internal ShutdownLatchHook(RpcServerBase outerInstance, java.util.concurrent.CountDownLatch shutdownLatch)
			{
				this.outerInstance = outerInstance;
				this.shutdownLatch = shutdownLatch;
			}

			public override void run()
			{
				// Releases the thread blocked in runAndWait, then waits for the shutdown to
				// complete before the hook returns.
				shutdownLatch.countDown();
				try
				{
					outerInstance.shutdown();
				}
				catch (RpcException e)
				{
					LOGGER.warn("runAndWait: Could not shutdown() this RpcServer.", e);
				}
			}
		}

		/// <summary>
		/// {@inheritDoc} This method starts the RPC server and immediately returns.
		/// </summary>
		/// <exception cref="RpcException"> when the RPC server could not be started or shut down </exception>
		public virtual void runAndReturn()
		{

			startup();

			// Each call adds another hook. Because shutdown does nothing when already stopped,
			// extra hooks only log.
			Runtime.getRuntime().addShutdownHook(new ServerShutdownHook(this));
		}

		internal class ServerShutdownHook : Thread
		{
			private readonly RpcServerBase outerInstance;

			internal ServerShutdownHook(RpcServerBase outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			public override void run()
			{
				try
				{
					// shutdown is synchronized on the server, so this hook waits for any startup
					// or shutdown already in progress.
					outerInstance.shutdown();
				}
				catch (RpcException e)
				{
					// The exception is logged rather than rethrown because nothing above the hook
					// thread could handle it.
					LOGGER.warn("runAndReturn: Could not shutdown() this RpcServer.", e);
				}
			}
		}

		/// <summary>
		/// Enables authentication of RPC calls. If enabled, every RPC call is checked for a valid authentication token.
		/// By enabling authentication, the given token converter is also set as token converter.
		/// </summary>
		/// <param name="authTokenConverter"> the token converter to use for enabling authentication, not {@code null} </param>
		/// <seealso cref= #disableAuthentication()
		///  </seealso>
		public virtual void enableAuthentication(RpcAuthTokenConverter? authTokenConverter)
		{
			// Passing null here has the same effect as disableAuthentication.
			this.authTokenConverter = authTokenConverter;
		}
	}
}
