/*
 * Version 30 system events under ucp.v30.events.system, all asynchronous: a global line
 * configuration change and a permissions change, each carrying a single settings object.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.types;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30.messages.events
{
    [UciService("ucp.v30.events.system")]
    [RpcInterface("ucp.v30.events.system")]
    [RpcValueTranslation(version = 30)]
    public interface UciSystemEvents
    {
        [RpcAsynchronous]
        void receiveGlobalLineConfigChange(GlobalLineConfiguration configuration);

        [RpcAsynchronous]
        void receivePermissionsChange(PermissionSetting permissions);
    }
}
