/*
 * Runtime-retained, inherited annotation allowed only on types. value() holds a service name, for
 * example ucp.v30.events.call.
 */
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.integration.uci.java.v30
{
    [Documented]
    [Inherited]
    [Retention(RetentionPolicy.__Enum.RUNTIME)]
    [Target(new ElementType.__Enum[] { ElementType.__Enum.TYPE })]
    public interface UciService : Annotation
    {
        string value();
    }
}
