/*
 * Builds Jabber RPC response packets carrying an XML-RPC methodResponse, as IQs of type result
 * with a query element in jabber:iq:rpc. The two private constructors give the two shapes: a
 * non-null result, or a fault whose _result is a map of faultCode and faultString, also kept in
 * _faultCode and _faultMessage. Outgoing factories serialize _result at once, while incoming ones
 * only store it. getIQChildElementBuilder writes either the fault form or the params form,
 * serializing first if _serializedResult is still null.
 */
namespace de.cyteren.com.rpc.xmlrpc.smack
{
	using IKVM.Runtime;
	public partial class XmlRpcResponsePacket : global::org.jivesoftware.smack.packet.IQ, de.cyteren.com.rpc.xmlrpc.XmlRpcResponse
	{
		private bool _fault;

		private object _result;

		// The XML-RPC text of _result; null until serializeResult has run.
		private string _serializedResult;

		private int _faultCode;

		private string _faultMessage;

		/// <summary>
		/// Null is rejected, so a non-fault packet always has a value and its output always
		/// contains a params element.
		/// </summary>
		private XmlRpcResponsePacket(object result) : base("query", "jabber:iq:rpc")
		{
			if (result == null)
			{
				string msg = "XmlRpc does not allow the response to be null!";
				throw new java.lang.IllegalArgumentException(msg);
			}
			this._fault = false;
			this._result = result;
			this.setType(org.jivesoftware.smack.packet.IQ.Type.result);
		}
		/// <summary>
		/// Callers in getIQChildElementBuilder check _serializedResult first, so a packet made by
		/// an outgoing factory is not serialized a second time when written.
		/// </summary>
		private void serializeResult()
		{
			if (this._result != null)
			{
				this._serializedResult = de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(this._result);
			}
		}
		/// <summary>
		/// A null fault string becomes empty: (4, null) gives the map faultCode=4, faultString=""
		/// and getFaultMessage returns "". The code is boxed as java.lang.Integer so the map holds
		/// an object, and this map is what gets serialized inside the fault element.
		/// </summary>
		private XmlRpcResponsePacket(int faultCode, string faultString) : base("query", "jabber:iq:rpc")
		{
			if (faultString == null)
			{
				faultString = "";
			}
			this._fault = true;
			java.util.HashMap hashMap = new java.util.HashMap();
			hashMap.put("faultCode", java.lang.Integer.valueOf(faultCode));
			hashMap.put("faultString", faultString);
			this._result = hashMap;
			this._faultCode = faultCode;
			this._faultMessage = faultString;
			this.setType(org.jivesoftware.smack.packet.IQ.Type.result);
		}
		/// <summary>
		/// Serialization errors become RpcException with the server serialization code, while the
		/// request side uses the client code.
		/// </summary>
		public static de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket createOutgoingResponse(object response)
		{
			global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket xmlRpcResponsePacket = new global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket(response);
			try
			{
				xmlRpcResponsePacket.serializeResult();
			}
			catch (System.Exception _ex)
			{
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(_ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Server.XML_SERIALIZATION_ERROR, "Could not serialize return value of RPC call to XML-RPC.", e);
			}
			return xmlRpcResponsePacket;
		}
		public static de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket createIncomingResponse(object response)
		{
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket(response);
		}
		/// <summary>
		/// Unlike createOutgoingResponse, there is no try/catch here, so an exception from the
		/// serializer propagates as thrown rather than as RpcException.
		/// </summary>
		public static de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket createOutgoingFaultResponse(int faultCode, string faultString)
		{
			global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket xmlRpcResponsePacket = new global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket(faultCode, faultString);
			xmlRpcResponsePacket.serializeResult();
			return xmlRpcResponsePacket;
		}
		/// <summary>
		/// The fault code and message are available through getFaultCode and getFaultMessage
		/// without any serialization.
		/// </summary>
		public static de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket createIncomingFaultResponse(int faultCode, string faultString)
		{
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket(faultCode, faultString);
		}
		protected internal override global::org.jivesoftware.smack.packet.IQ.IQChildElementXmlStringBuilder getIQChildElementBuilder(global::org.jivesoftware.smack.packet.IQ.IQChildElementXmlStringBuilder xml)
		{
			xml.rightAngleBracket();
			// Fault form: the serialized map goes directly inside fault within methodResponse,
			// with no params or param wrapper.
			if (this._fault)
			{
				if (this._serializedResult == null)
				{
					this.serializeResult();
				}
				xml.append(global::java.lang.CharSequence.Cast("<methodResponse>"));
				xml.append(global::java.lang.CharSequence.Cast("<fault>"));
				xml.append(global::java.lang.CharSequence.Cast(this._serializedResult));
				xml.append(global::java.lang.CharSequence.Cast("</fault>"));
				xml.append(global::java.lang.CharSequence.Cast("</methodResponse>"));
			}
			else
			{
				xml.append(global::java.lang.CharSequence.Cast("<methodResponse>"));
				// Normal form: the single serialized value is wrapped in params and param inside
				// methodResponse.
				if (this._result != null)
				{
					if (this._serializedResult == null)
					{
						this.serializeResult();
					}
					xml.append(global::java.lang.CharSequence.Cast("<params>"));
					xml.append(global::java.lang.CharSequence.Cast("<param>"));
					xml.append(global::java.lang.CharSequence.Cast(this._serializedResult));
					xml.append(global::java.lang.CharSequence.Cast("</param>"));
					xml.append(global::java.lang.CharSequence.Cast("</params>"));
				}
				xml.append(global::java.lang.CharSequence.Cast("</methodResponse>"));
			}
			return xml;
		}
		/// <summary>
		/// For a fault packet this returns the fault map rather than a result value, so callers
		/// need isFault to tell the two apart.
		/// </summary>
		public virtual object getResult()
		{
			return this._result;
		}
		public virtual bool isFault()
		{
			return this._fault;
		}
		public virtual string getFaultMessage()
		{
			return this._faultMessage;
		}
		/// <summary>
		/// Returns zero for non-fault packets, because only the fault constructor sets this field.
		/// </summary>
		public virtual int getFaultCode()
		{
			return this._faultCode;
		}
	}
}
