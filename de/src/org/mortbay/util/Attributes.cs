/*
 * Defines a string-keyed store of objects, with set, get, remove and clear operations and an
 * enumeration of the stored names.
 */
namespace org.mortbay.util
{
	public interface Attributes
	{
		void removeAttribute(string str);

		void setAttribute(string str, object obj);

		object getAttribute(string str);

		global::java.util.Enumeration getAttributeNames();

		void clearAttributes();
	}
}
