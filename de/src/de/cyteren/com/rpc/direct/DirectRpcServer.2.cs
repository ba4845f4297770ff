/*
 * Makes an RPC server reachable inside the same process by its name. createWithServerName only
 * builds the object; startupImpl registers its single DirectRpcRequestExecutorFactory in the
 * DirectRpcRequestExecutorFactoryRegistry singleton under serverName, and shutdownImpl removes
 * that same pair. For each request the factory builds a RequestExecutorImpl wired with the
 * processor registry and auth token converter inherited from RpcServerBase, read through static
 * accessors. getServerAddress gives clients a DirectTransportToken carrying the name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using java.lang;
using java.util;
namespace de.cyteren.com.rpc.direct {
	[Signature("Lde/cyteren/com/rpc/server/RpcServerBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
	public partial class DirectRpcServer : RpcServerBase {
		/// <summary>
		/// Empty; the static constructor below does this class's static setup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void __clinit() {
		}

		/// <summary>
		/// Private, so instances come only from createWithServerName; the name is stored as given,
		/// with no check for null or for a name already in use.
		/// </summary>
		[LineNumberTable(new byte[] {
			159, 191, 232, 56, 237, 73, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DirectRpcServer(string serverName) : base() {
			this.requestExecutorFactory = new DirectRpcServer.DirectRpcRequestExecutorFactory(this, null);
			this.serverName = serverName;
		}

		[LineNumberTable(new byte[] {
			12, 134, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		private void registerRequestExecutorFactory() {
			DirectRpcRequestExecutorFactoryRegistry instance = DirectRpcRequestExecutorFactoryRegistry.getInstance();
			// The name becomes reachable only from startupImpl onward; a registry failure reaches
			// the caller as RpcException.
			instance.registerExecutorFactoryWithName(this.requestExecutorFactory, this.serverName);
		}

		/// <summary>
		/// Passes both the factory and the name, so the registry receives the exact pair that was
		/// registered.
		/// </summary>
		[LineNumberTable(new byte[] {
			26, 134, 116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		private void unregisterRequestExecutorFactory() {
			DirectRpcRequestExecutorFactoryRegistry instance = DirectRpcRequestExecutorFactoryRegistry.getInstance();
			instance.unregisterExecutorFactoryWithName(this.requestExecutorFactory, this.serverName);
		}

		[LineNumberTable(86)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DirectTransportToken getServerAddress() {
			// The address is only the server name, and each call returns a new token.
			return new DirectTransportToken(this.serverName);
		}

		/// <summary>
		/// Nothing is registered yet; clients can reach the server only after startup.
		/// </summary>
		[LineNumberTable(46)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DirectRpcServer createWithServerName(string serverName) {
			return new DirectRpcServer(serverName);
		}

		/// <summary>
		/// The only startup work is the registry entry; its RpcException propagates to the caller.
		/// </summary>
		[LineNumberTable(new byte[] {
			8, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		protected internal override void startupImpl() {
			this.registerRequestExecutorFactory();
		}

		/// <summary>
		/// The only shutdown work is removing the registry entry added at startup.
		/// </summary>
		[LineNumberTable(new byte[] {
			22, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		protected internal override void shutdownImpl() {
			this.unregisterRequestExecutorFactory();
		}

		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(23)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RpcTransportToken __n964ee590c9f8e5e3dbe75a8f() {
			// Exposes the typed address through the base RpcTransportToken signature.
			return getServerAddress();
		}

		/// <summary>
		/// These give the nested factory access to the protected processorRegistry and
		/// authTokenConverter of a given server.
		/// </summary>
		[Modifiers(Modifiers.Synthetic | Modifiers.Static)]
		[LineNumberTable(23)]
		internal static RpcObjectRegistry accessProcessorRegistry(DirectRpcServer server) {
			return server.processorRegistry;
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Static)]
		[LineNumberTable(23)]
		internal static RpcAuthTokenConverter accessAuthTokenConverter(DirectRpcServer server) {
			return server.authTokenConverter;
		}

		/// <summary>
		/// Initialises the statics of RpcServerBase before anything of this class is used.
		/// </summary>
		[HideFromJava]
		static DirectRpcServer() {
			RpcServerBase.__clinit();
		}

		/// <summary>
		/// Appears only as the second parameter type of the factory constructor; the server passes
		/// null for it.
		/// </summary>
		[InnerClass(null, Modifiers.Synthetic | Modifiers.Static)]
		[EnclosingMethod(null, null, null)]
		internal class ConstructorAccessToken : object {
			internal ConstructorAccessToken()
			: base() {
				throw null;
			}
		}

		[InnerClass(null, Modifiers.Private)]
		[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		internal class DirectRpcRequestExecutorFactory : object, RequestExecutorFactory {
			/// <summary>
			/// The server whose registry and converter every executor receives.
			/// </summary>
			private DirectRpcServer outerServer;

			/// <summary>
			/// Forwards to the private constructor; the token argument is ignored.
			/// </summary>
			[Modifiers(Modifiers.Synthetic)]
			[LineNumberTable(31)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal DirectRpcRequestExecutorFactory(DirectRpcServer server, ConstructorAccessToken accessToken)
			: this(server) {
			}

			[LineNumberTable(31)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			private DirectRpcRequestExecutorFactory(DirectRpcServer server) : base() {
				this.outerServer = server;
			}

			[Signature("()Lde/cyteren/com/rpc/server/RequestExecutor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
			[LineNumberTable(new byte[] {
				159, 176, 102, 113, 113
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual RequestExecutor createRpcRequestExecutor() {
				// Every executor is new and takes the registry and converter current at this
				// moment, so later changes reach only executors created afterwards.
				DirectRpcServer directRpcServer = this.outerServer;
				RequestExecutorImpl requestExecutorImpl = new RequestExecutorImpl();
				requestExecutorImpl.setServerObjectRegistry(DirectRpcServer.accessProcessorRegistry(directRpcServer));
				requestExecutorImpl.setAuthTokenConverter(DirectRpcServer.accessAuthTokenConverter(directRpcServer));
				return requestExecutorImpl;
			}
		}
	}
}
