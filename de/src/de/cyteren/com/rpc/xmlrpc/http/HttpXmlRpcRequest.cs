/*
 * Builds the XML-RPC methodCall text for a remote call from a method name and an optional
 * parameter array. Incoming requests only hold the name and values. Outgoing requests also turn
 * each parameter into its XML form through XmlRpcObjectSerializer at creation time. toXml reuses
 * those strings, so it works only on outgoing requests that have parameters. A failure while
 * serializing an outgoing request becomes an RpcException with code -12.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using de.cyteren.com.rpc;

namespace de.cyteren.com.rpc.xmlrpc.http
{
	
    public class HttpXmlRpcRequest : java.lang.Object, XmlRpcObject
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
        private System.String _methodName;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
        private System.Object[] _parameters;
		/// <summary>
		/// This is null until serializeParameters runs. Entry i is the XML form of _parameters[i].
		/// </summary>
		private System.String[] _serializedParameters;

		[LineNumberTable(34)]
        public static HttpXmlRpcRequest createIncomingRequest(System.String method, System.Object[] @params)
		{
			return new HttpXmlRpcRequest(method, @params);
		}
		
		[LineNumberTable(new byte[] { 159, 191, 104, 99, 176, 103, 103 })]
        private HttpXmlRpcRequest(System.String method, System.Object[] @params)
		{
			// A null name is rejected, but null parameters are allowed and mean the call has no
			// params element.
			if (method == null)
			{
                System.String text = "method name must not be null";
                throw new java.lang.IllegalArgumentException(text);
			}
			this._methodName = method;
			this._parameters = @params;
		}
		
		[LineNumberTable(new byte[] { 9, 104, 114, 140, 21, 230, 69 })]
        private void  serializeParameters()
		{
			// With null parameters the serialized array stays null, and toXml then leaves out
			// params instead of failing.
			if (this._parameters != null)
			{
				this._serializedParameters = new System.String[this._parameters.Length];
				int i = 0;
				while (i < this._parameters.Length)
				{
					this._serializedParameters[i] = XmlRpcObjectSerializer.serialize(this._parameters[i]);
					i++;
				}
			}
		}
		
		[LineNumberTable(new byte[] { 159, 165, 136, 221, 226, 61, 97, 179 })]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		public static HttpXmlRpcRequest createOutgoingRequest(System.String method, System.Object[] @params)
		{
			HttpXmlRpcRequest httpXmlRpcRequest = new HttpXmlRpcRequest(method, @params);
			try
			{
				// Serializing here makes serializer errors surface when the request is created
				// rather than later in toXml.
				httpXmlRpcRequest.serializeParameters();
			}
			catch (System.Exception tr1)
			{
				// A thrown .NET exception that does not map to a java.lang.Exception is rethrown
				// unchanged. Any other is wrapped in RpcException code -12.
				java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(tr1, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
				int code = -12;
	            System.String msg = "Could not serialize parameter values of RPC call to XML-RPC.";
	            throw new RpcException(code, msg, ex);
			}
			return httpXmlRpcRequest;
		}
		
		[LineNumberTable(new byte[]
		{
			23, 102, 108, 108, 108, 109, 108, 107,
			104, 144, 108, 117, 108, 105, 236, 61,
			230, 69, 140, 140
		})]
        public virtual System.String toXml()
		{
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<?xml version=\"1.0\"?>").append("<methodCall>");
			stringBuilder.append("<methodName>").append(this._methodName).append("</methodName>");
			if (this._parameters != null)
			{
				// Parameters without serialized strings mean the request came from
				// createIncomingRequest, which cannot be written out.
				if (this._serializedParameters == null)
				{
                    System.String msg = "This is not an outgoing XML-RPC request.";
                    throw new java.lang.IllegalStateException(msg);
				}
				stringBuilder.append("<params>");
                System.String[] sParameters = this._serializedParameters;
				int num = sParameters.Length;
				int i = 0;

				// Two parameters give <params><param>s0</param><param>s1</param></params>, and an
				// empty array gives <params></params>.
				while (i < num)
				{
                    System.String text = sParameters[i];
					stringBuilder.append("<param>").append(text).append("</param>");
					i++;
				}
				stringBuilder.append("</params>");
			}
			stringBuilder.append("</methodCall>");
			return stringBuilder.toString();
		}
		
		public virtual System.String getMethodName()
		{
			return this._methodName;
		}
		
		public virtual System.Object[] getParameters()
		{
			return this._parameters;
		}
		

	}
}
