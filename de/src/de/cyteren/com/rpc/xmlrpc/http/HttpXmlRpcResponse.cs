/*
 * Holds an XML-RPC methodResponse, either a normal result or a fault, and writes it as XML. A
 * fault is stored as an insertion-ordered map of faultCode then faultString, so the serializer
 * sees the entries in that order. Both constructors serialize the result immediately through
 * XmlRpcObjectSerializer. toXml then wraps that string in either a fault element or params/param.
 * Outgoing normal responses turn any Java exception during construction into an RpcException with
 * code 12.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using de.cyteren.com.rpc;

namespace de.cyteren.com.rpc.xmlrpc.http
{
		
	[Implements(new string[] { "de.cyteren.com.rpc.xmlrpc.http.XmlRpcObject", "de.cyteren.com.rpc.xmlrpc.XmlRpcResponse" })]
    public class HttpXmlRpcResponse : java.lang.Object, XmlRpcObject, XmlRpcResponse
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
        private System.Object _result;
		// This holds the serialized form of _result. toXml refuses to run while it is null.
		private System.String _serializedResult;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
        private bool _fault;
		// The fault message and code are set only by the fault constructor. For normal responses
		// they keep their defaults of null and 0.
		private System.String _faultMessage;
		private int _faultCode;
		
		[LineNumberTable(41)]
        public static HttpXmlRpcResponse createIncomingResponse(System.Object response)
		{
			return new HttpXmlRpcResponse(response);
		}
		
		[LineNumberTable(51)]
        public static HttpXmlRpcResponse createIncomingFaultResponse(int faultCode, System.String faultString)
		{
			return new HttpXmlRpcResponse(faultCode, faultString);
		}
		
		[LineNumberTable(new byte[] { 11, 232, 26, 231, 103, 99, 176, 103, 135, 104 })]
        private HttpXmlRpcResponse(System.Object response)
		{
			this._serializedResult = null;
			// A null response is rejected because XML-RPC needs a value. Through
			// createIncomingResponse this surfaces as an IllegalArgumentException.
			if (response == null)
			{
                System.String text = "XmlRpc does not allow the response to be null!";
                throw new java.lang.IllegalArgumentException(text);
			}
			this._result = response;
			this._fault = false;
			// Serializer exceptions raised here reach callers of createIncomingResponse unwrapped.
			this.serializeResult();
		}
		
		[LineNumberTable(new byte[] { 23, 104, 145 })]
        private void  serializeResult()
		{
			if (this._result != null)
			{
				this._serializedResult = XmlRpcObjectSerializer.serialize(this._result);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			37, 232, 0, 231, 160, 65, 99, 135,
			103, 103, 114, 109, 103, 103, 167, 104
		})]
        private HttpXmlRpcResponse(int faultCode, System.String faultString)
		{
			this._serializedResult = null;
			if (faultString == null)
			{
				// A null fault string becomes "", so both getFaultMessage and the map entry return
				// "".
				faultString = "";
			}
			this._fault = true;
            // Insertion order puts faultCode first. For example, code 4 with message "x" gives the
            // map {faultCode=4, faultString=x}, and getResult returns that map.
            java.util.LinkedHashMap oMap = new java.util.LinkedHashMap(2);
			oMap.put("faultCode", java.lang.Integer.valueOf(faultCode));
			oMap.put("faultString", faultString);
			this._result = oMap;
			this._faultCode = faultCode;
			this._faultMessage = faultString;
			this.serializeResult();
		}
		
		[LineNumberTable(new byte[]
		{
			159, 172, 135, 221, 226, 61, 97, 179
		})]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		public static HttpXmlRpcResponse createOutgoingResponse(System.Object response)
		{
			HttpXmlRpcResponse httpXmlRpcResponse;
			try
			{
				// The IllegalArgumentException for a null response is a java.lang exception too,
				// so it also comes back as RpcException code 12.
				httpXmlRpcResponse = new HttpXmlRpcResponse(response);
				httpXmlRpcResponse.serializeResult();
			}
			catch (System.Exception tr1)
			{
				java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(tr1, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
				int code = 12;
	            System.String msg = "Could not serialize return value of RPC call to XML-RPC.";
	            throw new RpcException(code, msg, ex);
			}
			return httpXmlRpcResponse;
		}
		
		[LineNumberTable(new byte[]
		{
			159, 187, 104,
			102
		})]
		public static HttpXmlRpcResponse createOutgoingFaultResponse(int faultCode, System.String faultString)
		{
			// No fault input is rejected, and any serializer error propagates here without being
			// wrapped.
			HttpXmlRpcResponse httpXmlRpcResponse = new HttpXmlRpcResponse(faultCode, faultString);
			httpXmlRpcResponse.serializeResult();
			return httpXmlRpcResponse;
		}
		
		[LineNumberTable(new byte[]
		{
			58, 102, 108, 108, 104, 104, 144, 108, 109, 142, 104, 104, 144, 108, 108, 109,
			108, 172, 108
		})]
        public virtual System.String toXml()
		{
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("<?xml version=\"1.0\"?>").append("<methodResponse>");
			// A fault is checked first, and its result is always the non-null map. A normal result
			// produces <?xml
			// version="1.0"?><methodResponse><params><param>S</param></params></methodResponse>,
			// where S is the serialized value.
			if (this._fault)
			{
				if (this._serializedResult == null)
				{
                    System.String msg = "This is not an outgoing XML-RPC response.";
                    throw new java.lang.IllegalStateException(msg);
				}
				stringBuilder.append("<fault>").append(this._serializedResult).append("</fault>");
			}
			else if (this._result != null)
			{
				if (this._serializedResult == null)
				{
                    System.String msg = "This is not an outgoing XML-RPC response.";
                    throw new java.lang.IllegalStateException(msg);
				}
				stringBuilder.append("<params>").append("<param>").append(this._serializedResult).append("</param>").append("</params>");
			}
			stringBuilder.append("</methodResponse>");
			return stringBuilder.toString();
		}
		
        public virtual System.Object getResult()
		{
			return this._result;
		}
		public virtual bool isFault()
		{
			return this._fault;
		}
		public virtual System.String getFaultMessage()
		{
			return this._faultMessage;
		}
		public virtual int getFaultCode()
		{
			return this._faultCode;
		}
	}
}
