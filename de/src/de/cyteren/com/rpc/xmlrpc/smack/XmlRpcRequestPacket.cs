/*
 * Builds Jabber RPC request packets that carry an XML-RPC methodCall. Each is an IQ of type set
 * whose child element is query in the jabber:iq:rpc namespace. createOutgoingRequest serializes
 * every parameter right away and turns a failure into an RpcException with the client
 * serialization code; createIncomingRequest only stores the method and parameters.
 * getIQChildElementBuilder writes the method name and, when parameters exist, a params list taken
 * from _serializedParameters, serializing first if that has not yet happened.
 */
namespace de.cyteren.com.rpc.xmlrpc.smack
{
	using IKVM.Runtime;
	public partial class XmlRpcRequestPacket : global::org.jivesoftware.smack.packet.IQ
	{
		private string _methodName;

		private object[] _parameters;

		// The XML-RPC text of each parameter; null until serializeParameters has run.
		private string[] _serializedParameters;

		/// <summary>
		/// The parameters are serialized here, before the packet is returned, so a value
		/// XmlRpcObjectSerializer cannot handle fails at creation rather than later when the packet
		/// is written.
		/// </summary>
		public static de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket createOutgoingRequest(string method, object[] @params)
		{
			global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket xmlRpcRequestPacket = new global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket(method, @params);
			try
			{
				xmlRpcRequestPacket.serializeParameters();
			}
			catch (System.Exception _ex)
			{
				// A failure that maps to java.lang.Exception is wrapped in RpcException with the
				// original as cause; anything that does not map is rethrown as is.
				java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(_ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				throw new global::de.cyteren.com.rpc.RpcException(global::de.cyteren.com.rpc.RpcException.Codes.Client.XML_SERIALIZATION_ERROR, "Could not serialize parameter values of RPC call to XML-RPC.", e);
			}
			return xmlRpcRequestPacket;
		}
		/// <summary>
		/// Null parameters are accepted and mean the call has no params element; only a null method
		/// name is rejected.
		/// </summary>
		private XmlRpcRequestPacket(string method, object[] @params) : base("query", "jabber:iq:rpc")
		{
			if (method == null)
			{
				string msg = "method name must not be null";
				throw new java.lang.IllegalArgumentException(msg);
			}
			this._methodName = method;
			this._parameters = @params;
			this.setType(org.jivesoftware.smack.packet.IQ.Type.set);
		}
		/// <summary>
		/// Slot i of _serializedParameters holds the XML-RPC text of parameter i; with null
		/// _parameters the field stays null.
		/// </summary>
		private void serializeParameters()
		{
			if (this._parameters != null)
			{
				this._serializedParameters = new string[this._parameters.Length];
				for (int i = 0; i < this._parameters.Length; i++)
				{
					this._serializedParameters[i] = de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(this._parameters[i]);
				}
			}
		}
		/// <summary>
		/// Nothing is serialized here, so no RpcException can come from this factory; if the packet
		/// is written later, getIQChildElementBuilder serializes then and any failure propagates
		/// unwrapped.
		/// </summary>
		public static de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket createIncomingRequest(string method, object[] @params)
		{
			return new global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket(method, @params);
		}
		protected internal override global::org.jivesoftware.smack.packet.IQ.IQChildElementXmlStringBuilder getIQChildElementBuilder(global::org.jivesoftware.smack.packet.IQ.IQChildElementXmlStringBuilder xml)
		{
			// Closes the query start tag before the XML-RPC body is appended.
			xml.rightAngleBracket();
			xml.append(global::java.lang.CharSequence.Cast("<methodCall>"));
			xml.append(global::java.lang.CharSequence.Cast("<methodName>"));
			xml.append(global::java.lang.CharSequence.Cast(this._methodName));
			xml.append(global::java.lang.CharSequence.Cast("</methodName>"));
			// With null _parameters the params element is left out entirely; an empty array still
			// writes an empty params element with no param entries.
			if (this._parameters != null)
			{
				if (this._serializedParameters == null)
				{
					this.serializeParameters();
				}
				xml.append(global::java.lang.CharSequence.Cast("<params>"));
				string[] array = this._serializedParameters;
				int num = array.Length;
				for (int i = 0; i < num; i++)
				{
					string text = array[i];
					xml.append(global::java.lang.CharSequence.Cast("<param>"));
					xml.append(global::java.lang.CharSequence.Cast(text));
					xml.append(global::java.lang.CharSequence.Cast("</param>"));
				}
				xml.append(global::java.lang.CharSequence.Cast("</params>"));
			}
			xml.append(global::java.lang.CharSequence.Cast("</methodCall>"));
			return xml;
		}
		public virtual string getMethodName()
		{
			return this._methodName;
		}
		public virtual object[] getParameters()
		{
			return this._parameters;
		}
	}
}
