/*
 * Listener for an XmppConnector's connection events and failures; each call names the connector
 * involved.
 */
using IKVM.Attributes;
using java.lang;

namespace de.cyteren.com.xmpp.smack
{
    public interface XmppConnectorListener
    {
        void onConnectionEvent(XmppConnector connector, XmppConnectionEvent connectionEvent);
        void onConnectionFailure(XmppConnector connector, XmppConnectionException exception);
    }
}
