/*
 * Writes Java objects as XML-RPC value fragments, using the same type mapping the parser reads.
 * The mapping is: List to array, Map to struct, Date to dateTime.iso8601, String to string,
 * Integer to int, Boolean to boolean, Double to double and byte[] to base64. serialize(object)
 * picks the overload from the runtime type, and the List and Map overloads call it again for each
 * element, so nesting is handled by recursion. String content, struct keys, dates and base64 text
 * are passed through escapeXml10.
 */
using java.lang;
using org.apache.commons.text;
using java.util;
using java.text;

namespace de.cyteren.com.rpc.xmlrpc
{
    public class XmlRpcObjectSerializer
    {
        public XmlRpcObjectSerializer()
        {
        }

        /// <summary>
        /// Elements are written in iterator order. An empty list gives an array whose data element
        /// is empty.
        /// </summary>
        private static string serialize(List list)
        {
            var stringbuffer = new StringBuilder();
            stringbuffer.append("<value><array><data>");
            var iterator = list.iterator();
            while (iterator.hasNext())
                stringbuffer.append(serialize(iterator.next()));
            stringbuffer.append("</data></array></value>");
            return stringbuffer.toString();
        }

        /// <summary>
        /// Each key is turned into text with toString and escaped, so non-string keys become their
        /// string form. Members follow the map's own iteration order.
        /// </summary>
        private static string serialize(Map map)
        {
            var localStringBuilder = new StringBuilder();
            localStringBuilder.append("<value><struct>");
            var localIterator = map.entrySet().iterator();
            while (localIterator.hasNext())
            {
                var localEntry = (Map.Entry) localIterator.next();
                localStringBuilder.append("<member>");
                localStringBuilder.append("<name>");
                localStringBuilder.append(StringEscapeUtils.escapeXml10(Object.instancehelper_toString(localEntry.getKey())));
                localStringBuilder.append("</name>");
                localStringBuilder.append(serialize(localEntry.getValue()));
                localStringBuilder.append("</member>");
            }
            localStringBuilder.append("</struct></value>");
            return localStringBuilder.toString();
        }

        /// <summary>
        /// Uses serializeDate's dashed pattern, which is the first pattern parseDate tries.
        /// </summary>
        private static string serialize(Date date)
        {
            var str = serializeDate(date);
            return new StringBuilder().append("<value><dateTime.iso8601>")
                .append(StringEscapeUtils.escapeXml10(str)).append(
                    "</dateTime.iso8601></value>").toString();
        }

        internal static string serialize(string s)
        {
            return new StringBuilder().append("<value><string>").append(StringEscapeUtils.escapeXml10(s))
                .append(
                    "</string></value>")
                .toString();
        }

        public static string serialize(int i)
        {
            return new StringBuilder().append("<value><int>").append(i).append("</int></value>").toString();
        }

        /// <summary>
        /// Writes 1 or 0; parseBoolean accepts both.
        /// </summary>
        public static string serialize(bool b)
        {
            var flag = b;
            var buffer = new StringBuilder();
            buffer.append("<value><boolean>");
            if (flag)
                buffer.append("1");
            else
                buffer.append("0");
            buffer.append("</boolean></value>");
            return buffer.toString();
        }

        /// <summary>
        /// The number is appended using Java's double-to-text form. Large or small values use
        /// exponent notation, for example 1.0E10, and Double.parseDouble reads that back.
        /// </summary>
        public static string serialize(double d)
        {
            return new StringBuilder().append("<value><double>").append(d).append("</double></value>").toString();
        }

        /// <summary>
        /// Uses the standard Base64 encoder. Its alphabet contains no characters that XML escaping
        /// changes.
        /// </summary>
        private static string serialize(byte[] value)
        {
            var s = Base64.getEncoder().encodeToString(value);
            return new StringBuilder().append("<value><base64>")
                .append(StringEscapeUtils.escapeXml10(s)).append(
                    "</base64></value>").toString();
        }

        /// <summary>
        /// Formats in the default time zone with no offset and no milliseconds. Example: a time of
        /// nine minutes past eight becomes ...T08:09:00.
        /// </summary>
        public static string serializeDate(Date date)
        {
            SimpleDateFormat localSimpleDateFormat = new SimpleDateFormat("yyyy-MM-dd'T'HH:mm:ss");
            return localSimpleDateFormat.format(date);
        }

        /// <summary>
        /// Only the listed types are accepted. Long, Float, Short and other types fall through to
        /// the final exception. The null check comes after the type tests because every "is" test
        /// is false for null.
        /// </summary>
        public static string serialize(object o)
        {
            if (o is List)
                return serialize((List) o);
            if (o is Map)
                return serialize((Map) o);
            if (o is Date)
                return serialize((Date) o);
            if (o is string)
                return serialize((string) o);
            if (o is Integer)
                return serialize(((Integer) o).intValue());
            if (o is Boolean)
                return serialize(((Boolean) o).booleanValue());
            if (o is Double)
                return serialize(((Double) o).doubleValue());
            if (o is byte[])
                return serialize((byte[]) o);
            if (o == null)
            {
                throw new IllegalArgumentException("null cannot be a parameter for xml-rpc yet!");
            }

            var localIllegalArgumentException = new IllegalArgumentException(
                new StringBuilder().append(Object.instancehelper_getClass(o).getSimpleName()).append(
                        " is not supportet by XML-RPC. Maybe you forgot to activate value translation?")
                    .toString());
            throw localIllegalArgumentException;
        }
    }
}
