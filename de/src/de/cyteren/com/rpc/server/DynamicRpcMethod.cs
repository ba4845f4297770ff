/*
 * Implements RpcMethod by delegating calls to an InvocationHandler instead of a reflected method,
 * so getMethod, getRpcInterface and getFileTranslator return null and no automatic file transfer
 * applies to it. The handler receives the DynamicRpcMethod itself together with the raw
 * parameters, and invoke wraps what it throws.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.valuetranslation;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.reflect;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.server;

public class DynamicRpcMethod : Object, RpcMethod
{
	/// <summary>
	/// Callback that performs the call; any Java exception it throws reaches the caller inside an
	/// InvocationTargetException.
	/// </summary>
	public interface InvocationHandler
	{
		[Throws(new string[] { "java.lang.Exception" })]
		object invoke(DynamicRpcMethod drm, object[] objarr);
	}

	[Modifiers(Modifiers.Private | Modifiers.Final)]
	private string name;

	[Modifiers(Modifiers.Private | Modifiers.Final)]
	[Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
	private Class requiredAuthType;

	[Modifiers(Modifiers.Private | Modifiers.Final)]
	private InvocationHandler invocationHandler;

	[Signature("(Ljava/lang/String;Lde/cyteren/com/rpc/server/DynamicRpcMethod$InvocationHandler;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
	[LineNumberTable(new byte[] { 8, 104, 127, 16, 114, 103, 103, 103 })]
	public DynamicRpcMethod(string name, InvocationHandler invocationHandler, Class requiredAuthType)
	{
		// The name must be non-empty and the handler non-null; requiredAuthType may be null, as
		// the two-argument constructor passes.
		Validate.notEmpty(java.lang.CharSequence.Cast(name), "name=empty", new object[0]);
		Validate.notNull((object)invocationHandler, "invocationHandler=null", new object[0]);
		this.name = name;
		this.invocationHandler = invocationHandler;
		this.requiredAuthType = requiredAuthType;
	}

	[LineNumberTable(new byte[] { 4, 107 })]
	public DynamicRpcMethod(string name, InvocationHandler invocationHandler)
		: this(name, invocationHandler, null)
	{
	}

	public virtual Method getMethod()
	{
		return null;
	}

	[Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
	public virtual Class getRequiredAuthType()
	{
		return requiredAuthType;
	}

	public virtual string getName()
	{
		return name;
	}

	[Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException" })]
	[LineNumberTable(new byte[] { 49, 127, 9, 97 })]
	public virtual object invoke(object[] parameters)
	{
		try
		{
			return invocationHandler.invoke(this, parameters);
		}
		catch (System.Exception ex)
		{
			// Exceptions that map to java.lang.Exception are wrapped in InvocationTargetException
			// naming the method; others, where the mapping gives null, are rethrown unchanged.
			java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
			if (e == null)
			{
				throw;
			}
			string message = new StringBuilder().append("Invocation of dynamic RPC method ").append(name).append(" threw exception.")
				.toString();
			throw new InvocationTargetException(e, message);
		}
	}

	[Signature("()Ljava/lang/Class<*>;")]
	public Class getRpcInterface()
	{
		return null;
	}

	public virtual FileTranslator getFileTranslator()
	{
		return null;
	}
}
