/*
 * Reads one XML-RPC call or response from a pull parser and passes the result to an
 * XmlRpcObjectBuilder as an incoming request, response or fault. parse dispatches on the root
 * element. parseMethodCall and parseMethodResponse read their children. parseParams, parseFault,
 * parseStruct and parseArray all call parseValue, which can recurse back into struct and array
 * parsing, so XML-RPC values become Integer, Double, Boolean, Date, byte[], HashMap, LinkedList or
 * String. Every method advances the same parser until its own closing tag and leaves it there, so
 * the caller goes on from the event after that tag.
 */
using java.lang;
using java.text;
using java.util;
using org.jivesoftware.smack.xml;

namespace de.cyteren.com.rpc.xmlrpc
{
    public class XmlRpcObjectParser
    {
        /// <summary>
        /// Receives the parsed result; the parser only calls its createIncomingRequest,
        /// createIncomingResponse and createIncomingFaultResponse methods.
        /// </summary>
        private readonly XmlRpcObjectBuilder objectBuilder;

        /// <summary>
        /// When non-null, parse stops at the end tag with this name instead of reading to the end
        /// of the document, so parsing can end inside a larger XML stream.
        /// </summary>
        private readonly string lastElementName;

        public XmlRpcObjectParser(XmlRpcObjectBuilder objectBuilder, string lastElementName)
        {
            this.objectBuilder = objectBuilder;
            this.lastElementName = lastElementName;
        }

        /// <summary>
        /// Start tags reach this loop only at the outer level, because the nested methods consume
        /// every tag inside methodCall or methodResponse. Any other element here throws
        /// IllegalArgumentException.
        /// </summary>
        public virtual void parse(XmlPullParser parser)
        {
            var done = false;
            while (!done)
            {
                var eventType = parser.next();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "methodCall"))
                        parseMethodCall(parser);
                    else if (String.instancehelper_equals(parser.getName(), "methodResponse"))
                        parseMethodResponse(parser);
                    else
                    {
                        var ex = new IllegalArgumentException("RPC was neither call nor response");
                        throw ex;
                    }
                }
                else if (eventType == XmlPullParser.Event.END_DOCUMENT)
                    done = true;
                else if ((lastElementName != null) && (eventType == XmlPullParser.Event.END_ELEMENT) &&
                         String.instancehelper_equals(lastElementName, parser.getName()))
                    done = true;
            }
        }

        /// <summary>
        /// Collects the methodName text and the params array, and calls the builder once, when the
        /// closing methodCall tag arrives. If either element is absent, its value stays null and is
        /// passed as null.
        /// </summary>
        private void parseMethodCall(XmlPullParser parser)
        {
            var done = false;
            string method = null;
            object[] param = null;
            while (!done)
            {
                var eventType = parser.next();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "methodName"))
                        method = parser.nextText();
                    if (String.instancehelper_equals(parser.getName(), "params"))
                        param = parseParams(parser);
                }
                else if (eventType == XmlPullParser.Event.END_ELEMENT &&
                         String.instancehelper_equals(parser.getName(), "methodCall"))
                {
                    objectBuilder.createIncomingRequest(method, param);
                    done = true;
                }
            }
        }

        /// <summary>
        /// The builder is called as soon as a fault or params element has been parsed, not at the
        /// closing methodResponse tag, so a response holding both would report both.
        /// </summary>
        private void parseMethodResponse(XmlPullParser parser)
        {
            var done = false;
            while (!done)
            {
                var eventType = parser.next();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "fault"))
                        parseFault(parser);
                    else if (String.instancehelper_equals(parser.getName(), "params"))
                    {
                        var param = parseParams(parser);
                        // A successful XML-RPC response carries exactly one value. A params
                        // element with zero or several values is rejected here.
                        if ((param == null) || (param.Length != 1))
                        {
                            var ex = new IllegalArgumentException("malorganized response");
                            throw ex;
                        }
                        objectBuilder.createIncomingResponse(param[0]);
                    }
                }
                else if ((eventType == XmlPullParser.Event.END_ELEMENT) &&
                         String.instancehelper_equals(parser.getName(), "methodResponse"))
                    done = true;
            }
        }

        /// <summary>
        /// Adds every value element that sits under params to the list, in document order. Values
        /// nested inside a value are consumed by parseValue and are not added here. A params
        /// element with no values returns an empty array. Example: params &gt; param &gt; value
        /// &gt; int 5 gives an array holding Integer 5.
        /// </summary>
        private static object[] parseParams(XmlPullParser parser)
        {
            var param = new ArrayList();
            var done = false;
            var readingparam = false;
            while (!done)
            {
                var eventType = parser.next();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "param"))
                    {
                        // The readingparam flag is set at a param start and cleared at its end, so
                        // a param opening before the previous one has closed throws.
                        if (readingparam)
                        {
                            throw new IllegalArgumentException("Malformattet params");
                        }
                        readingparam = true;
                    }
                    else if (String.instancehelper_equals(parser.getName(), "value"))
                        param.add(parseValue(parser));
                }
                else if (eventType == XmlPullParser.Event.END_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "param"))
                        readingparam = false;
                    if (String.instancehelper_equals(parser.getName(), "params"))
                        done = true;
                }
            }
            return param.toArray();
        }

        /// <summary>
        /// The fault value must be a struct holding an integer faultCode and a string faultString.
        /// If the value parses to something other than a Map, nothing is reported to the builder.
        /// </summary>
        private void parseFault(XmlPullParser parser)
        {
            var done = false;
            while (!done)
            {
                var eventType = parser.next();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "value"))
                    {
                        var fault = parseValue(parser);
                        var faultHash = fault as Map;
                        if (faultHash != null)
                        {
                            var code = ((Integer) faultHash.get("faultCode")).intValue();
                            var message = (string) faultHash.get("faultString");
                            objectBuilder.createIncomingFaultResponse(code, message);
                        }
                    }
                }
                else if ((eventType == XmlPullParser.Event.END_ELEMENT) &&
                         String.instancehelper_equals(parser.getName(), "fault"))
                    done = true;
            }
        }

        /// <summary>
        /// Must be called with the parser on a value start tag. It reads up to the matching value
        /// end tag and returns the object for the typed child element it finds.
        /// </summary>
        public static object parseValue(XmlPullParser parser)
        {
            object obj = null;
            var done = false;
            string text = null;
            while (!done)
            {
                var eventType = parser.next();
                // Keeps the most recent text event so that an untyped value can fall back to its
                // raw text.
                if (eventType == XmlPullParser.Event.TEXT_CHARACTERS)
                    text = parser.getText();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    // int and i4 both map to Integer. Text that is not an integer makes parseInt
                    // throw NumberFormatException.
                    if (String.instancehelper_equals(parser.getName(), "int"))
                        obj = Integer.valueOf(Integer.parseInt(parser.nextText()));
                    else if (String.instancehelper_equals(parser.getName(), "i4"))
                        obj = Integer.valueOf(Integer.parseInt(parser.nextText()));
                    else if (String.instancehelper_equals(parser.getName(), "double"))
                        obj = Double.valueOf(Double.parseDouble(parser.nextText()));
                    else if (String.instancehelper_equals(parser.getName(), "boolean"))
                        obj = Boolean.valueOf(XmlRpcObjectParser.parseBoolean(parser.nextText()));
                    else if (String.instancehelper_equals(parser.getName(), "dateTime.iso8601"))
                        obj = XmlRpcObjectParser.parseDate(parser.nextText());
                    else if (String.instancehelper_equals(parser.getName(), "base64"))
                        obj = org.jivesoftware.smack.util.stringencoder.Base64.decode(parser.nextText());
                    else if (String.instancehelper_equals(parser.getName(), "struct"))
                        obj = XmlRpcObjectParser.parseStruct(parser);
                    else if (String.instancehelper_equals(parser.getName(), "array"))
                        obj = XmlRpcObjectParser.parseArray(parser);
                    else if (String.instancehelper_equals(parser.getName(), "string"))
                        obj = parser.nextText();
                }
                else if ((eventType == XmlPullParser.Event.END_ELEMENT) &&
                         String.instancehelper_equals(parser.getName(), "value"))
                {
                    // A typed child wins over the text. An untyped value such as value > abc gives
                    // "abc", and an empty value element gives "". The result is never null.
                    done = true;
                    if (obj == null)
                        obj = text;
                    if (obj == null)
                        obj = "";
                }
            }
            return obj;
        }

        /// <summary>
        /// A null input gives false. Otherwise the text is trimmed and compared ignoring case: "
        /// TRUE " and "1" give true, "false" and "0" give false, and anything else throws
        /// ParseException at offset 0.
        /// </summary>
        private static bool parseBoolean(string aString)
        {
            if (aString == null)
                return false;
            var s = String.instancehelper_trim(aString);
            bool ret;
            if (String.instancehelper_equalsIgnoreCase(s, "true") || String.instancehelper_equalsIgnoreCase(s, "1"))
                ret = true;
            else if (String.instancehelper_equalsIgnoreCase(s, "false") || String.instancehelper_equalsIgnoreCase(s, "0"))
                ret = false;
            else
            {
                var ex = new ParseException("Invalid XML-RPC boolean", 0);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Tries the dashed pattern first and then the compact XML-RPC pattern without dashes.
        /// Neither pattern has a zone, so the default time zone applies. If both fail, the second
        /// ParseException propagates. New formatter instances are created on every call, so no
        /// formatter state is shared between callers.
        /// </summary>
        public static Date parseDate(string aString)
        {
            var s = String.instancehelper_trim(aString);
            var fullFormat = new SimpleDateFormat("yyyy-MM-dd'T'HH:mm:ss");
            try
            {
                return fullFormat.parse(s);
            }
            catch (ParseException)
            {
                return new SimpleDateFormat("yyyyMMdd'T'HH:mm:ss").parse(s);
            }
        }

        /// <summary>
        /// Expects name and value to alternate. The pending name is cleared after each value is
        /// stored. A second name before a value, or a value without a name, throws
        /// IllegalArgumentException. The member wrapper tags match neither branch and are ignored.
        /// A repeated name overwrites the earlier entry, and the HashMap keeps no member order.
        /// </summary>
        private static object parseStruct(XmlPullParser parser)
        {
            var param = new HashMap();
            var done = false;
            string name = null;
            while (!done)
            {
                var eventType = parser.next();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "name"))
                    {
                        if (name != null)
                        {
                            var ex = new IllegalArgumentException("malorganized struct");
                            throw ex;
                        }
                        name = parser.nextText();
                    }
                    else if (String.instancehelper_equals(parser.getName(), "value"))
                    {
                        if (name != null)
                        {
                            var value = parseValue(parser);
                            param.put(name, value);
                            name = null;
                        }
                        else
                        {
                            var ex = new IllegalArgumentException("malorganized struct");
                            throw ex;
                        }
                    }
                }
                else if ((eventType == XmlPullParser.Event.END_ELEMENT) &&
                         String.instancehelper_equals(parser.getName(), "struct"))
                    done = true;
            }
            return param;
        }

        /// <summary>
        /// Adds each value under data to a LinkedList in document order. readingparam is never
        /// reset, so a second data element anywhere in the same array throws.
        /// </summary>
        private static object parseArray(XmlPullParser parser)
        {
            var param = new LinkedList();
            var done = false;
            var readingparam = false;
            while (!done)
            {
                var eventType = parser.next();
                if (eventType == XmlPullParser.Event.START_ELEMENT)
                {
                    if (String.instancehelper_equals(parser.getName(), "data"))
                    {
                        if (readingparam)
                        {
                            throw new IllegalArgumentException("Malformattet array");
                        }
                        readingparam = true;
                    }
                    else if (String.instancehelper_equals(parser.getName(), "value"))
                        param.add(parseValue(parser));
                }
                else if (((eventType == XmlPullParser.Event.END_ELEMENT) &&
                          String.instancehelper_equals(parser.getName(), "array")))
                    done = true;
            }
            return param;
        }
    }
}
