/*
 * Wraps an RpcException in an unchecked RuntimeException whose message is copied from it and whose
 * cause is it, and passes the wrapped error code through.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang.annotation;

namespace de.cyteren.com.rpc
{
	[Serializable]
	public class RpcRuntimeException : java.lang.RuntimeException
	{
		private const long serialVersionUID = -1886989427159206949L;

		[LineNumberTable(new byte[] { 159, 170, 111 })]
		public RpcRuntimeException(RpcException rpcException)
			: base(rpcException.getMessage(), rpcException)
		{
		}

		[LineNumberTable((ushort)38)]
		public virtual RpcException getCause()
		{
			return (RpcException)base.getCause();
		}

		[LineNumberTable((ushort)49)]
		public virtual int getCode()
		{
			return getCause().getCode();
		}

		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable((ushort)16)]
		public virtual System.Exception __n66ccea1a9e96a64d75dcff9a()
		{
			return getCause();
		}

		[HideFromJava]
		protected RpcRuntimeException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
