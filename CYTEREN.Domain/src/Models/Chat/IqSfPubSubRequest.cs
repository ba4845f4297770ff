/*
 * Builds publish-subscribe IQ stanzas for a single node, covering node creation and deletion,
 * subscribing and unsubscribing a JID, and publishing an enable or disable item. The request kind
 * in PubSubRequestType drives both the child element and which addressing attributes the outer iq
 * carries, while the JID and flag from the constructor fill the child. toXML wraps
 * getChildElementXML in a pubsub element, so both switches must stay in step when a kind is added.
 */
using System;
using System.Security;
using NLog;
using org.jivesoftware.smack.packet;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Domain.Models.Chat
{
    class IqSfPubSubRequest : IQ
    {
        private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

        private const string ElementName = "pubsub";

        private const string ExtensionNameSpace = "http://jabber.org/protocol/pubsub";

        /// <summary>
        /// Used for subscribe, unsubscribe and the enable publish only; create, delete and the
        /// disable publish write the same node name literally, so a rename must change those
        /// strings too.
        /// </summary>
        private const string NodeName = "remotecontrol";

        private readonly string _jid;
        private readonly bool _enableRemoteControl;
        /// <summary>
        /// Selects the operation that both getChildElementXML and toXML serialize.
        /// </summary>
        CyterenPubSubRequestType PubSubRequestType;

        public IqSfPubSubRequest(string jid, bool enableRemoteControl)
        {
            _jid = jid;
            _enableRemoteControl = enableRemoteControl;
        }

        /// <summary>
        /// A request kind without a case, or an exception while escaping, yields an empty string,
        /// which toXML then wraps as an empty pubsub element.
        /// </summary>
        public override string getChildElementXML()
        {
            try
            {
                var jid = SecurityElement.Escape(_jid);
                switch (PubSubRequestType)
                {
                    case CyterenPubSubRequestType.CreateNode:
                        return "<create node=\"remotecontrol\"/>";
                    case CyterenPubSubRequestType.DeleteNode:
                        return "<delete node=\"remotecontrol\"/>";
                    case CyterenPubSubRequestType.Subsribe:
                        return $"<subscribe node=\"{NodeName}\" jid=\"{jid}\"/>";
                    case CyterenPubSubRequestType.Unsubscribe:
                        return $"<unsubscribe node=\"{NodeName}\" jid=\"{jid}\"/>";
                    // A disabled publish sends an empty disable item and ignores the JID.
                    case CyterenPubSubRequestType.Publish:
                        // <iq type="set" id="cp4Gb-37"><pubsub xmlns="http://jabber.org/protocol/pubsub"><publish node="remotecontrol"><item><enable>jid</enable></item></publish></pubsub></iq>
                        return _enableRemoteControl
                            ? $"<publish node=\"{NodeName}\"><item><enable>{jid}</enable></item></publish>"
                            : "<publish node=\"remotecontrol\"><item><disable></disable></item></publish>";
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        public override string toXML()
        {
            var result = string.Empty;
            try
            {
                // Any type other than result, error or get, set included, is written as set.
                var type = "set";
                if (getType() == Type.RESULT)
                {
                    type = "result";
                }
                else if (getType() == Type.ERROR)
                {
                    type = "error";
                }
                else if (getType() == Type.GET)
                {
                    type = "get";
                }
                var id = SecurityElement.Escape(getPacketID());
                var from = SecurityElement.Escape(getFrom());
                var to = SecurityElement.Escape(getTo());
                // Create and delete carry from only, subscribe and unsubscribe carry both from and
                // to, and publish or any other kind carries neither.
                switch (PubSubRequestType)
                {
                    case CyterenPubSubRequestType.CreateNode:
                    case CyterenPubSubRequestType.DeleteNode:
                        result = $"<iq type=\"{type}\" id=\"{id}\" from=\"{from}\"><{ElementName} xmlns=\"{ExtensionNameSpace}\">{getChildElementXML()}</{ElementName}></iq>";
                        break;
                    case CyterenPubSubRequestType.Subsribe:
                    case CyterenPubSubRequestType.Unsubscribe:
                        result = $"<iq type=\"{type}\" id=\"{id}\" from=\"{from}\" to=\"{to}\"><{ElementName} xmlns=\"{ExtensionNameSpace}\">{getChildElementXML()}</{ElementName}></iq>";
                        break;
                    default:
                        result = $"<iq type=\"{type}\" id=\"{id}\"><{ElementName} xmlns=\"{ExtensionNameSpace}\">{getChildElementXML()}</{ElementName}></iq>";
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return result;
        }
    }
}
