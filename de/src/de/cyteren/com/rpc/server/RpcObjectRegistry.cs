namespace de.cyteren.com.rpc.server
{
	using System.Collections.Concurrent;
	using System.Runtime.CompilerServices;
	using ReflectionUtils = de.cyteren.com.rpc.common.ReflectionUtils;
	using RpcException = de.cyteren.com.rpc.RpcException;
	using RpcAuthTokenConverter = de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter;
	using RpcInterface = de.cyteren.com.rpc.annotation.RpcInterface;
	using RpcProcedure = de.cyteren.com.rpc.annotation.RpcProcedure;
	using RpcTransportToken = de.cyteren.com.rpc.common.RpcTransportToken;
	using RpcService = de.cyteren.com.rpc.services.RpcService;
	using LogManager = org.apache.logging.log4j.LogManager;
	using Logger = org.apache.logging.log4j.Logger;
	using Validate = org.apache.commons.lang3.Validate;
	using StringUtils = org.apache.commons.lang3.StringUtils;
	using Serializable = java.io.Serializable;
	using Class = java.lang.Class;
	using Method = java.lang.reflect.Method;
	using RuntimeException = java.lang.RuntimeException;
	using CharSequence = java.lang.CharSequence;
	using IllegalArgumentException = java.lang.IllegalArgumentException;
	using CountDownLatch = java.util.concurrent.CountDownLatch;
	using ConcurrentHashMap = java.util.concurrent.ConcurrentHashMap;
	using ConcurrentMap = java.util.concurrent.ConcurrentMap;
	using HashMap = java.util.HashMap;
	using Collection = java.util.Collection;
	using HashSet = java.util.HashSet;
	using Iterator = java.util.Iterator;
	using Map = java.util.Map;
	using Set = java.util.Set;

	/// <summary>
	/// Registry of RPC objects and their methods under qualified names. Object registration and
	/// removal serialize on the lock of rpcObjects, while rpcMethods is a concurrent map so that
	/// lookupRpcMethod can run without taking that lock.
	/// </summary>
	[System.Serializable]
	public class RpcObjectRegistry : Serializable.__Interface
	{

		private const long serialVersionUID = 1L;
		private static readonly Logger LOGGER = LogManager.getLogger(typeof(RpcObjectRegistry));

		/// <summary>
		/// A flyweight default registry.
		/// </summary>
		public static RpcObjectRegistry DEFAULT_REGISTRY { get; } = new RpcObjectRegistry();

		private readonly ConcurrentMap rpcMethods;

		/// <summary>
		/// Stores all registered RPC objects.
		/// </summary>
		private readonly Map rpcObjects;

		/// <summary>
		/// Creates a new <seealso cref="RpcObjectRegistry"/>.
		/// </summary>
		public RpcObjectRegistry() : base()
		{

			// The concurrency level of 1 is a sizing hint for a single writer. Reads from
			// rpcMethods never block on the rpcObjects lock.
			rpcMethods = new ConcurrentHashMap(32, 0.75f, 1);
			// This plain map is only read or written while holding its own lock.
			rpcObjects = new HashMap();
		}

		/// <param name="rpcMethodName"> the name of the <seealso cref="RpcMethod"/> to resolve, not {@code null} </param>
		/// <returns> the <seealso cref="RpcMethod"/> with the given name or {@code null} if no such
		///         <seealso cref="RpcMethod"/> is registered </returns>
		/// <exception cref="IllegalArgumentException"> if the given name is empty </exception>
		public virtual RpcMethod? lookupRpcMethod(string? rpcMethodName)
		{

			// Validate.notEmpty rejects both null and empty names before the map lookup.
			Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			LOGGER.trace("Looking up server method with name " + rpcMethodName);
			return (RpcMethod?)rpcMethods.get(rpcMethodName);
		}

		/// <summary>
		/// Binds the given RPC instance to the given RPC interface and registers the resulting RPC object.
		/// </summary>
		/// <param name="rpcInstance"> the RPC instance to register </param>
		/// <param name="rpcInterface"> the RPC interface </param>
		/// <returns> the registered RPC object </returns>
		/// <seealso cref= #unregisterRpcObject(Class) </seealso>
		public virtual RpcObject? registerRpcObject(object? rpcInstance, Class? rpcInterface)
		{

			// The instance is wrapped with the methods of the given interface, with no name
			// prefix. The two null arguments are passed through to RpcObject unchanged.
			RpcObject? rpcObject = RpcObject.createRpcObjectWithInterfaceMethods(rpcInterface, rpcInstance, null, null);
			registerRpcObject(rpcObject);
			return rpcObject;
		}

		/// <summary>
		/// Registers the given RPC object together with all of its RPC methods and RPC services. If one of them
		/// cannot be registered, the RPC methods and RPC services already registered for it are removed again.
		/// </summary>
		/// <param name="rpcObject"> the RPC server implementation to register, not {@code null} </param>
		/// <exception cref="IllegalArgumentException"> if an RPC object with the same name or one of its RPC
		///           methods is already registered </exception>
		public virtual void registerRpcObject(RpcObject? rpcObject)
		{

			Validate.notNull(rpcObject, "rpcObject=null");
			lock (rpcObjects)
			{
				// A duplicate object name is rejected before any method or service is touched, so
				// nothing needs to be rolled back in that case.
				if (rpcObjects.containsKey(rpcObject.getName()))
				{
					throw new IllegalArgumentException("An rpc object with the same name as " + rpcObject + " is already registered.");
				}

				// These sets record only what registered successfully, so a failure removes
				// exactly those entries and leaves same-named entries owned by other objects in
				// place.
				HashSet registeredRpcMethods = new HashSet();
				HashSet registeredRpcServices = new HashSet();

				try
				{
					// Try to register this RPC object
					if (LOGGER.isTraceEnabled())
					{
						LOGGER.trace("Registering " + rpcObject + "...");
					}

					// A method whose name is already taken makes registerRpcMethod throw. The
					// method is added to the rollback set only after that call succeeds.
					foreach (RpcMethod? rpcMethod in rpcObject.getRpcMethods())
					{
						registerRpcMethod(rpcMethod);
						registeredRpcMethods.add(rpcMethod);
					}

					foreach (RpcService? rpcService in rpcObject.getRpcServices())
					{
						// A service registers itself against this registry, so it can add entries
						// of its own. Any runtime exception triggers the rollback below, and the
						// object is not recorded.
						registerRpcService(rpcService);
						registeredRpcServices.add(rpcService);
					}

					LOGGER.debug("Successfully registered " + rpcObject);

				}
				catch (RuntimeException)
				{
					// Could not register this RPC object -> Unregister the RPC methods already registered
					unregisterRpcMethods(registeredRpcMethods);
					// Services are undone after methods, in the same order they were registered.
					unregisterRpcServices(registeredRpcServices);

					LOGGER.debug("Failed to register " + rpcObject);

					// The original exception is rethrown, so callers see why
					// registration failed and not just that it did.
					throw;
				}

				// Register the RPC object as a whole
				rpcObjects.put(rpcObject.getName(), rpcObject);
			}
		}

		/// <summary>
		/// Removes a previously registered RPC object with the name based on the given {@code
		/// rpcObject.getName()}. This method removes all RPC methods and RPC services for the given RPC object,
		/// too.
		/// </summary>
		/// <param name="rpcObject"> the RPC object to unregister, not {@code null} </param>
		/// <returns> {@code true} if an RPC object with a name equal to {@code rpcObject.getName()} was previously
		///         registered, {@code false} otherwise </returns>
		/// <exception cref="NullPointerException"> if the given RPC object is {@code null} </exception>
		public virtual bool unregisterRpcObject(RpcObject? rpcObject)
		{

			Validate.notNull(rpcObject, "rpcObject=null");
			// The object is found again by recomputing its name from prefix and interface, not by
			// identity. Any registered object with the same computed name is removed.
			return unregisterRpcObject(rpcObject.getNamePrefix(), rpcObject.getRpcInterface()) != null;
		}

		/// <summary>
		/// Removes a previously registered RPC object of the given RPC interface that has been registered with the
		/// name based on the given naming arguments. This method removes also all of its associated RPC methods. For
		/// information on how the name is computed see
		/// <seealso cref="computeRpcObjectName(string, Class)"/>.
		/// </summary>
		/// <param name="rpcNamePrefix"> the naming prefix of the RPC object to unregister, may be null or empty </param>
		/// <param name="rpcInterface"> the RPC interface type of the RPC object to unregister, not {@code null} </param>
		/// <returns> the RPC object removed with an RPC object name equal to the name based on the given arguments or
		///         {@code null} if no RPC object with such a name was registered </returns>
		/// <exception cref="NullPointerException"> if the RPC interface is {@code null} </exception>
		private RpcObject? unregisterRpcObject(string? rpcNamePrefix, Class? rpcInterface)
		{

			Validate.notNull(rpcInterface, "rpcInterface=null");

			lock (rpcObjects)
			{
				// The name is computed inside the lock so that lookup and removal together are
				// atomic with respect to registerRpcObject.
				string? rpcObjectName = computeRpcObjectName(rpcNamePrefix, rpcInterface);
				RpcObject? rpcObject = (RpcObject?)rpcObjects.remove(rpcObjectName);
				if (rpcObject != null)
				{
					// Methods are removed by name. This drops whatever method currently holds each
					// name in rpcMethods.
					unregisterRpcMethods(rpcObject.getRpcMethods());
					unregisterRpcServices(rpcObject.getRpcServices());

					return rpcObject;
				}
				else
				{
					// RPC object with given qualified name does not exist
					return null;
				}
			}
		}

		/// <summary>
		/// Removes a previously registered RPC object with the given RPC interface. This method removes
		/// also all of its associated RPC methods.
		/// </summary>
		/// <param name="rpcInterface"> the RPC interface type of the RPC object to unregister, not {@code null} </param>
		/// <returns> the RPC object removed with the given RPC interface or {@code null} if no RPC object with an
		///         according RPC interface was registered </returns>
		/// <exception cref="NullPointerException"> if the RPC interface is {@code null} </exception>
		public virtual RpcObject? unregisterRpcObject(Class? rpcInterface)
		{

			// A null prefix yields the name taken from the interface annotation alone.
			return unregisterRpcObject((string?)null, rpcInterface);
		}

		/// <param name="rpcMethod"> the RPC method to register, not {@code null} </param>
		/// <exception cref="IllegalArgumentException"> if an RPC method with the same name is already
		///            registered </exception>
		public virtual void registerRpcMethod(RpcMethod? rpcMethod)
		{

			Validate.notNull(rpcMethod, "rpcMethod=null");
			// putIfAbsent makes the duplicate check and the insert a single atomic step, even when
			// called outside the rpcObjects lock. An existing entry is never overwritten.
			RpcMethod? previousRpcMethod = (RpcMethod?)rpcMethods.putIfAbsent(rpcMethod.getName(), rpcMethod);
			if (previousRpcMethod != null)
			{
				throw new IllegalArgumentException("Cannot register " + rpcMethod + ". The following server method with the same name is already registered: " + previousRpcMethod);
			}
			else
			{
				LOGGER.debug("Registered  " + rpcMethod);
			}
		}

		/// <param name="rpcService"> the RPC service to register, not {@code null} </param>
		/// <exception cref="NullPointerException"> if the given service is {@code null} </exception>
		public virtual void registerRpcService(RpcService? rpcService)
		{

			Validate.notNull(rpcService, "rpcService=null");
			// What gets registered is decided by the service, which receives this registry.
			rpcService.register(this);
		}

		/// <param name="rpcMethods"> the collection of RPC methods to unregister, not {@code null} </param>
		public virtual void unregisterRpcMethods(Collection? rpcMethods)
		{

			Validate.notNull(rpcMethods, "rpcMethods=null");
			// Each element is cast to RpcMethod, so the collection must hold only RpcMethod
			// instances.
			foreach (RpcMethod? rpcMethod in rpcMethods)
			{
				unregisterRpcMethod(rpcMethod);
			}
		}

		/// <param name="rpcServices"> the collection of RPC services to unregister, not {@code null} </param>
		public virtual void unregisterRpcServices(Collection? rpcServices)
		{

			Validate.notNull(rpcServices, "rpcServices=null");
			foreach (RpcService? rpcService in rpcServices)
			{
				unregisterRpcService(rpcService);
			}
		}

		/// <summary>
		/// Removes a previously registered RPC method with the name based on the given {@code rpcMethod.getName() }.
		/// </summary>
		/// <param name="rpcMethod"> the RPC method to unregister, not {@code null} </param>
		/// <returns> {@code true} if an RPC method with a name equal to {@code rpcMethod.getName()} was previously
		///         registered, {@code false} otherwise </returns>
		/// <exception cref="NullPointerException"> if the given RPC method is {@code null} </exception>
		public virtual bool unregisterRpcMethod(RpcMethod? rpcMethod)
		{

			Validate.notNull(rpcMethod, "rpcMethod=null");
			return unregisterRpcMethod(rpcMethod.getName());
		}

		/// <summary>
		/// Removes a previously registered RPC method with the given name.
		/// </summary>
		/// <param name="rpcMethodName"> the name of the RPC method to unregister, not {@code null} or empty </param>
		/// <returns> {@code true} if an RPC method with the given name was previously registered, {@code false}
		///         otherwise </returns>
		/// <exception cref="NullPointerException"> if the given name is {@code null} </exception>
		/// <exception cref="IllegalArgumentException"> if the given name is empty </exception>
		public virtual bool unregisterRpcMethod(string? rpcMethodName)
		{

			// Null or empty names are rejected. An unknown name returns false without an error.
			Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			return rpcMethods.remove(rpcMethodName) != null;
		}

		/// <summary>
		/// Removes an RPC service.
		/// </summary>
		/// <param name="rpcService"> the RPC service to be removed, not {@code null} </param>
		/// <exception cref="NullPointerException"> if the given RPC service is {@code null} </exception>
		public virtual void unregisterRpcService(RpcService? rpcService)
		{

			Validate.notNull(rpcService, "rpcService=null");
			// The service removes its own entries from this registry.
			rpcService.unregister(this);
		}

		/// <summary>
		/// Removes all registered RPC objects and methods.
		/// </summary>
		public virtual void clear()
		{

			lock (rpcObjects)
			{
				// Only the two maps are emptied. Registered services are not called back.
				rpcObjects.clear();
				rpcMethods.clear();
			}
		}

		/// <returns> {@code true} if no RPC methods and no RPC objects are registered, {@code false} otherwise </returns>
		public virtual bool isEmpty()
		{

			lock (rpcObjects)
			{
				// The lock orders this check against object registration. rpcMethods can still
				// change concurrently through registerRpcMethod.
				return rpcMethods.isEmpty() && rpcObjects.isEmpty();
			}
		}

		/// <returns> a copy of the set of names of all currently registered <seealso cref="RpcMethod RPC
		///         methods"/>. </returns>
		internal virtual Set? getRegisteredRpcMethodNames()
		{

			// The copy is a snapshot, so callers may modify it and later registrations do not show
			// up in it.
			return new HashSet(rpcMethods.keySet());
		}

		/// <summary>
		/// Computes the qualified name of an RPC object consisting of an optional name prefix and name suffix. The
		/// suffix is taken from the name specified in the given RPC interface's <seealso cref="RpcInterface"/>
		/// annotation.
		/// </summary>
		/// <param name="rpcNamePrefix"> the RPC method naming prefix, may be {@code null} or empty </param>
		/// <param name="rpcInterface"> the RPC interface implemented by the RPC object whose name is to be produced,
		///        not {@code null} </param>
		/// <returns> a string representing the qualified name of the RPC object consisting of a prefix and a suffix </returns>
		public static string? computeRpcObjectName(string? rpcNamePrefix, Class? rpcInterface)
		{

			// Examples: prefix "a" with annotation value "Calc" gives "a.Calc"; a blank prefix
			// gives "Calc"; a missing annotation or blank value gives "a". With neither a prefix
			// nor a name, the result is the empty string, not null.
			string? rpcObjectName = "";

			if (StringUtils.isNotBlank(rpcNamePrefix))
			{
				// A blank but non-empty prefix, such as " ", is ignored rather than copied into
				// the name.
				rpcObjectName = rpcNamePrefix;
			}

			RpcInterface? rpcAnnotation = (RpcInterface)ReflectionUtils.findRpcAnnotationFromInterface(typeof(RpcInterface), rpcInterface);
			if (rpcAnnotation != null)
			{
				string? rpcNameSuffix = rpcAnnotation.value();
				if (StringUtils.isNotBlank(rpcNameSuffix))
				{
					// The separator is added only between two non-empty parts, so the name never
					// starts with ".".
					if (StringUtils.isNotEmpty(rpcObjectName))
					{
						rpcObjectName += ".";
					}

					rpcObjectName += rpcNameSuffix;
				}
			}

			return rpcObjectName;
		}
		/// <summary>
		/// Computes the qualified name of an RPC method consisting of an optional name prefix, the RPC object's
		/// name and the RPC method's name. The RPC method name is either taken from the given method, or from its
		/// <seealso cref="RpcProcedure"/> annotation.
		/// </summary>
		/// <param name="rpcNamePrefix"> the RPC method naming prefix, may be {@code null} or empty </param>
		/// <param name="rpcInterface"> the RPC interface implemented by the RPC object, not {@code null} </param>
		/// <param name="method"> the method of the RPC interface, not {@code null} </param>
		/// <returns> a string representing the qualified name of the RPC method </returns>
		public static string? computeRpcMethodName(string? rpcNamePrefix, Class? rpcInterface, Method? method)
		{

			return computeRpcMethodName(rpcNamePrefix, rpcInterface, method, (string?)null);
		}

		/// <summary>
		/// Computes the qualified name of an RPC method consisting of an optional name prefix, the RPC object's
		/// name, optional a RPC method suffix and the RPC method's name.
		/// The RPC method name is either taken from the given method, or from its <seealso cref="RpcProcedure"/> annotation.
		/// </summary>
		/// <param name="rpcNamePrefix"> the rpc method naming prefix, may be {@code null} or empty </param>
		/// <param name="rpcInterface"> the rpc interface implemented by the rpc object, not {@code null} </param>
		/// <param name="method"> the method of the rpc interface, not {@code null} </param>
		/// <param name="rpcMethodNameSuffix"> the rpc method name suffix to use </param>
		/// <returns> a string representing the qualified name of the rpc method </returns>
		public static string? computeRpcMethodName(string? rpcNamePrefix, Class? rpcInterface, Method? method, string? rpcMethodNameSuffix)
		{

			// Example: object name "a.Calc" and method add with no annotation gives "a.Calc.add".
			// With an empty object name the result is just "add".
			string? rpcMethodName = computeRpcObjectName(rpcNamePrefix, rpcInterface);

			//  append "."
			if (StringUtils.isNotEmpty(rpcMethodName))
			{
				rpcMethodName += ".";
			}

			//  append custom rpc method name suffix or...
			if (StringUtils.isNotEmpty(rpcMethodNameSuffix))
			{
				// A non-empty suffix replaces the method name entirely, so the RpcProcedure
				// annotation is not consulted.
				rpcMethodName += rpcMethodNameSuffix;
			}
			else
			{

				//  ... append procedure name annotation or method name
				RpcProcedure? rpcAnnotation = (RpcProcedure)ReflectionUtils.findRpcAnnotationFromMethod(typeof(RpcProcedure), method);
				if (rpcAnnotation != null)
				{
					// The annotation value is appended as is, even when it is blank.
					rpcMethodName += rpcAnnotation.value();
				}
				else
				{
					rpcMethodName += method.getName();
				}
			}

			return rpcMethodName;
		}
	}
}
