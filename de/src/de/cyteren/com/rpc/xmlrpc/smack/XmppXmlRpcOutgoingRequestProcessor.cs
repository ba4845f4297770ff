/*
 * Sends an XML-RPC call as an XMPP IQ stanza over a Smack connection and waits for the matching
 * reply. processRequest first has createOutgoingPacket build the packet from the inherited
 * request's method name, parameters and target token. It then registers a collector that matches
 * the packet's stanza id and the IQ type, sends the packet, and waits up to getTimeoutForCall for
 * a reply. The collector is closed on both the normal and the exceptional path. An XmlRpcResponse
 * reply becomes the request's return value; any other outcome becomes an RpcException. The packet
 * field is shared by createOutgoingPacket, processRequest and the logging supplier, so
 * createOutgoingPacket must run before the others read it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.logging.log4j;
using org.apache.logging.log4j.util;
using org.jivesoftware.smack;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;
using org.jxmpp.jid;
using org.jxmpp.stringprep;
namespace de.cyteren.com.rpc.xmlrpc.smack
{
	[Signature("Lde/cyteren/com/rpc/xmlrpc/XmlRpcOutgoingRequestProcessor<Lde/cyteren/com/rpc/xmlrpc/smack/JID;>;")]
	public partial class XmppXmlRpcOutgoingRequestProcessor : XmlRpcOutgoingRequestProcessor
	{
		private static Logger log;

		/// <summary>
		/// Used to fill in the sender address and to send and collect stanzas; set once by the
		/// constructor.
		/// </summary>
		private XMPPConnection connection;

		// The call of the current request, built by createOutgoingPacket.
		private XmlRpcRequestPacket packet;

		/// <summary>
		/// Serialises the current packet; it is reached through PacketXmlSupplier, so the XML is
		/// built only if the trace message is actually written.
		/// </summary>
		private object getPacketXml()
		{
			return packet.toXML();
		}

		[LineNumberTable(new byte[] { 46, 113, 127, 2, 150, 223, 4, 226, 61, 97, 191, 9 })]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		private void createOutgoingPacket()
		{
			// The cast assumes the target transport token is a JID; a token of any other type
			// makes the cast throw.
			JID targetTransportToken = (JID)(object)request.getTargetTransportToken();
			packet = XmlRpcRequestPacket.createOutgoingRequest(request.getRpcMethodName(), request.getParameters());
			// The sender is whichever user the connection is currently logged in as.
			packet.setFrom(connection.getUser());
			try
			{
				// A stringprep failure while converting the token to a Jid is wrapped as
				// TRANSPORT_FAILURE, with the token in the message.
				packet.setTo(targetTransportToken.toJid());
			}
			catch (XmppStringprepException e)
			{
				throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, string.Concat("Could not Create Jid for ", targetTransportToken), (global::System.Exception)e);
			}
		}

		[LineNumberTable(new byte[] { 159, 182, 104, 103 })]
		internal XmppXmlRpcOutgoingRequestProcessor(XMPPConnection connection)
		{
			this.connection = connection;
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[LineNumberTable(new byte[]
		{
			159, 191, 134, 159, 13, 98, 126, 141, 255, 25,
			69, 230, 60, 98, 113, 255, 6, 70, 223, 4,
			255, 0, 61, 98, 191, 3, 100, 159, 27, 235,
			45, 255, 21, 86, 105, 105, 103, 114, 105, 146,
			142, 115, 186, 115, 159, 10
		})]
		protected internal override void processRequest()
		{
			createOutgoingPacket();
			// A reply must carry the same stanza id as the sent packet and must also be an IQ; the
			// filter is built after createOutgoingPacket, so it sees that packet's id.
			StanzaFilter[] filters = new StanzaFilter[2]
			{
				new StanzaIdFilter((Stanza)packet),
				null
			};
			filters[1] = new StanzaTypeFilter((global::java.lang.Class)(object)ClassLiteral<IQ>.Value);
			AndFilter andFilter = new AndFilter(filters);
			log.trace("Sending XML-RPC call: {}", (Supplier[])new Supplier[1] { PacketXmlSupplier.create(this) });
			// The collector is created before sending, so a fast reply cannot arrive before
			// anything is listening for it.
			StanzaCollector stanzaCollector = connection.createStanzaCollector((StanzaFilter)andFilter);
			IQ iQ;
			try
			{
				bool sent;
				try
				{
					// A false result and any exception that maps to java.lang.Exception both
					// become TRANSPORT_FAILURE; exceptions that don't map are rethrown unchanged.
					sent = connection.trySendStanza((Stanza)packet);
				}
				catch (global::System.Exception x)
				{
					global::java.lang.Exception e = ByteCodeHelper.MapException<global::java.lang.Exception>(x, ByteCodeHelper.MapFlags.None);
					if (e == null)
					{
						throw;
					}
					log.debug("Could not send XML-RPC call over XMPP", (global::System.Exception)e);
					throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, "Could not send XML-RPC call over XMPP", (global::System.Exception)e);
				}
				if (!sent)
				{
					throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, "Could not send XML-RPC call over XMPP");
				}
				try
				{
					// nextResult returns null when the timeout passes with no matching stanza;
					// that null is handled only after the collector has been closed.
					iQ = (IQ)(object)stanzaCollector.nextResult(getTimeoutForCall());
				}
				catch (global::java.lang.InterruptedException e4)
				{
					throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, "No response from XML-RPC server in the given timeout", (global::System.Exception)e4);
				}
				if (iQ != null)
				{
					log.trace("Received XML-RPC result (X): {}", (Supplier[])new Supplier[1] { ResultXmlSupplier.create(iQ) });
				}
			}
			catch (global::System.Exception ex)
			{
				// On any exception the collector is still closed, and a failure from close is
				// attached as suppressed, so the original exception is the one that propagates.
				if (stanzaCollector != null)
				{
					try
					{
						stanzaCollector.close();
					}
					catch (global::System.Exception closeException)
					{
						global::java.lang.Throwable.instancehelper_addSuppressed(ex, closeException);
					}
				}
				throw;
			}
			if (stanzaCollector != null)
			{
				stanzaCollector.close();
			}
			// Checks run in order: an XmlRpcResponse first, then null (no reply), then an IQ of
			// type error, and any other IQ is reported by its class name. A response goes through
			// throwExceptionOnXmlRpcFault before its result is stored.
			if (iQ is XmlRpcResponse)
			{
				XmlRpcResponse xmlRpcResponse = (XmlRpcResponse)(object)iQ;
				throwExceptionOnXmlRpcFault(xmlRpcResponse);
				request.setReturnValue(xmlRpcResponse.getResult());
				return;
			}
			if (iQ == null)
			{
				throw new RpcException(RpcException.Codes.Client.NO_RESPONSE_FROM_SERVER, "No response from XML-RPC server.");
			}
			if (iQ.getType() == IQ.Type.error)
			{
				throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, "XMPP error while sending XMl-RPC call: " + (object)iQ.getError());
			}
			string text = "XMPP response type " + iQ.getClass().getName();
			throw new RpcException(RpcException.Codes.Client.TRANSPORT_FAILURE, text + " unexpected.");
		}

		[LineNumberTable(31)]
		static XmppXmlRpcOutgoingRequestProcessor()
		{
			log = LogManager.getLogger((global::java.lang.Class)(object)ClassLiteral<XmppXmlRpcOutgoingRequestProcessor>.Value);
		}

		/// <summary>
		/// Reads the processor's packet when get() is called, not when the supplier is created.
		/// </summary>
		private sealed class PacketXmlSupplier : Supplier
		{
			private readonly XmppXmlRpcOutgoingRequestProcessor processor;

			internal PacketXmlSupplier(XmppXmlRpcOutgoingRequestProcessor processor)
			{
				this.processor = processor;
			}

			internal static Supplier create(XmppXmlRpcOutgoingRequestProcessor processor)
			{
				return new PacketXmlSupplier(processor);
			}

			public object get()
			{
				return processor.getPacketXml();
			}
		}

		private sealed partial class ResultXmlSupplier : Supplier
		{
			/// <summary>
			/// Holds the received IQ, so its XML is produced only when the trace message is
			/// written.
			/// </summary>
			private readonly IQ result;

			internal ResultXmlSupplier(IQ result)
			{
				this.result = result;
			}

			internal static Supplier create(IQ result)
			{
				return new ResultXmlSupplier(result);
			}

			public object get()
			{
				return result.toXML();
			}
		}
	}
}
