using de.cyteren.integration.uci.java.v30;
using IKVM.Attributes;
using IKVM.Runtime;
using java;

using java.lang;
using java.util;

namespace de.cyteren.integration.uci.java.v30
{
    /// <summary>
    /// Holds only static lookups; the private constructor keeps it from being instantiated.
    /// </summary>
    public class UciServices : global::java.lang.Object
    {
        public const int UCI_VERSION = 30;

        /// <summary>
        /// Gets the name of a service based on the given interface.
        /// </summary>
        /// <returns>The name of the service.</returns>
        /// <param name="serviceInterface">An interface as <code>Class</code>.</param>
        /// <exception cref="T:java.lang.IllegalArgumentException">Thrown if <code>null</code> is given or the given <code>serviceInterface</code> is no interface or no UCI service interface.</exception>
        [LineNumberTable(new byte[8] { 159, 180, 99, 144, 104, 113, 99, 169 })]
        [Throws(new string[] {"java.lang.IllegalArgumentException"})]
        [Signature("(Ljava/lang/Class<*>;)Ljava/lang/String;")]
        public static string getServiceName(Class serviceInterface)
        {
            // A null argument is rejected with an explicit message before any reflection call is
            // made on it.
            if (serviceInterface == null)

            {
                string message = "serviceInterface=null";

                throw new IllegalArgumentException(message);
            }

            // The annotation is only honoured on interfaces; an annotated class falls through to
            // the same exception as an unannotated interface.
            if (serviceInterface.isInterface())
            {
                UciService uciService = (UciService)serviceInterface.getAnnotation((Class)ClassLiteral<UciService>.Value);
                if (uciService != null)

                    return uciService.value();
            }

            // The message carries the offending type name, so callers can tell which type failed
            // the check.
            string str = new StringBuilder().append("The given type ").append(serviceInterface.getName()).append(" is not a valid interface annotated as UciService.").toString();

            throw new IllegalArgumentException(str);
        }

        [LineNumberTable(new byte[3] { 159, 166, 136 })]
        private UciServices()
        {
        }

        /// <summary>
        /// Gets the names of the services base on the given interfaces.
        /// </summary>
        /// <returns>A list of service names.</returns>
        /// <param name="serviceInterfaces">A list of interfaces.</param>
        /// <exception cref="T:java.lang.NullPointerException">If the <code>serviceInterfaces</code> are <code>null</code>.</exception>
        [LineNumberTable(new byte[13]
{
    11, 102, 115, 105, 115, 100, 174, 105, 101, 238,
    55, 233, 76
})]
        [Signature("([Ljava/lang/Class<*>;)Ljava/util/List<Ljava/lang/String;>;")]
        public static List getServiceNames(params Class[] serviceInterfaces)
        {
            global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
            Class[] classArray = serviceInterfaces;
            int length = classArray.Length;
            int index = 0;

            // Each element is checked itself and then its superinterfaces are walked, so names
            // come out depth-first in declaration order; a null element throws
            // NullPointerException here, and duplicates reachable by several paths are added once
            // per path.
            while (index < length)
            {
                Class serviceInterface = classArray[index];
                // Unlike getServiceName, non-interfaces and unannotated types are skipped silently
                // rather than rejected.
                if (serviceInterface.isInterface())
                {
                    UciService uciService = (UciService)serviceInterface.getAnnotation((Class)ClassLiteral<UciService>.Value);
                    if (uciService != null)

                        ((List)arrayList).add((object)uciService.value());
                }
                Class[] interfaces = serviceInterface.getInterfaces();
                // The recursion ends at interfaces with no superinterfaces; an empty input array
                // yields an empty list.
                if (interfaces.Length != 0)

                    ((List)arrayList).addAll((global::java.util.Collection)getServiceNames(interfaces));

                ++index;
            }
            return (List)arrayList;
        }
    }
}
