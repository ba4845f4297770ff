/*
 * Parses an XML-RPC payload inside an incoming IQ into an IQ object for Smack. Each parse call
 * gets a fresh builder and an XmlRpcObjectParser bound to the "query" element. The parser reads
 * from the pull parser while feeding the builder, and the builder's result is returned afterwards,
 * so no state carries over between calls.
 */
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.xmlrpc;
using de.cyteren.com.rpc.xmlrpc.smack;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.provider;
using org.jivesoftware.smack.xml;
namespace de.cyteren.com.xmpp.smack
{
	public class XmlRpcPacketProvider : global::org.jivesoftware.smack.provider.IQProvider
	{
		[global::IKVM.Attributes.LineNumberTable(29)]
		public XmlRpcPacketProvider()
		{
		}

		[global::IKVM.Attributes.Throws(new string[]
		{
			"org.jivesoftware.smack.xml.XmlPullParserException",
			"java.io.IOException",
			"org.jivesoftware.smack.parsing.SmackParsingException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			176,
			102,
			172,
			185,
			2,
			97,
			172
		})]
		public override global::org.jivesoftware.smack.packet.IQ parse(global::org.jivesoftware.smack.xml.XmlPullParser parser, int initialDepth, global::org.jivesoftware.smack.packet.XmlEnvironment xmlEnvironment)
		{
			global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcObjectBuilder builder = new global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcObjectBuilder();
			de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser objectParser = new global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser(builder, "query");
			try
			{
				// Failures from the XML-RPC layer arrive as java.text.ParseException. Wrapping
				// them in XmlPullParserException keeps them within the exceptions this method
				// declares.
				objectParser.parse(parser);
			}
			catch (global::java.text.ParseException ex)
			{
				global::java.text.ParseException parseException = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.text.ParseException>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.NoRemapping);
				throw new global::org.jivesoftware.smack.xml.XmlPullParserException(parseException);
			}
			// Only valid after parse has completed, since the builder collects the result while
			// parsing.
			return builder.getBuildResult();
		}
	}
}
