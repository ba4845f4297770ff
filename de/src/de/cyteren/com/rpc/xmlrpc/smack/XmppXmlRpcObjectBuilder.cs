/*
 * Collects the Smack IQ packet produced for an incoming XML-RPC request, response or fault. Each
 * create call replaces the previous result, and getBuildResult returns the latest one, or null
 * before any call.
 */
namespace de.cyteren.com.rpc.xmlrpc.smack
{
	public class XmppXmlRpcObjectBuilder : global::java.lang.Object, XmlRpcObjectBuilder
	{
		private global::org.jivesoftware.smack.packet.IQ buildResult;
		public virtual global::org.jivesoftware.smack.packet.IQ getBuildResult()
		{
			return buildResult;
		}

		public virtual void createIncomingRequest(string method, object[] @params)
		{
			buildResult = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcRequestPacket.createIncomingRequest(method, @params);
		}

		public virtual void createIncomingResponse(object returnValue)
		{
			buildResult = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket.createIncomingResponse(returnValue);
		}

		public virtual void createIncomingFaultResponse(int faultCode, string faultString)
		{
			buildResult = global::de.cyteren.com.rpc.xmlrpc.smack.XmlRpcResponsePacket.createIncomingFaultResponse(faultCode, faultString);
		}
	}
}
