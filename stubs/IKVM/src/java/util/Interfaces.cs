// Stand-in for the Java class library: the java.util collection interfaces, .NET-enumerable through iterator().
using System.Collections;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();
		object next();
		void remove() => throw new java.lang.UnsupportedOperationException("remove");
	}

	public interface Enumeration
	{
		bool hasMoreElements();
		object nextElement();
	}

	public interface EventListener
	{
	}

	public interface Collection : java.lang.Iterable, IEnumerable
	{
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		bool remove(object o);
		bool addAll(Collection c);
		void clear();
		object[] toArray();
		bool equals(object o) => java.lang.Object.instancehelper_equals(this, o);
		int hashCode() => java.lang.Object.instancehelper_hashCode(this);
		/// <summary>
		/// Copies the elements with toArray when stream() is called, so later changes are not seen;
		/// Java's default stream() uses spliterator(), which binds to the elements only when
		/// traversal starts.
		/// </summary>
		java.util.stream.Stream stream() => new java.util.stream.ArrayStream(toArray());

		IEnumerator IEnumerable.GetEnumerator()
		{
			Iterator it = iterator();
			while (it.hasNext())
				yield return it.next();
		}
	}

	public interface List : Collection
	{
		object get(int index);
		object set(int index, object element);
		void add(int index, object element);
		object remove(int index);
		int indexOf(object o);
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		int size();
		bool isEmpty();
		object get(object key);
		object put(object key, object value);
		object remove(object key);
		bool containsKey(object key);
		bool containsValue(object value);
		void putAll(Map m);
		void clear();
		Set keySet();
		Collection values();
		Set entrySet();
		bool equals(object o) => java.lang.Object.instancehelper_equals(this, o);
		int hashCode() => java.lang.Object.instancehelper_hashCode(this);

		object putIfAbsent(object key, object value)
		{
			object v = get(key);
			return v ?? put(key, value);
		}

		object computeIfAbsent(object key, java.util.function.Function mappingFunction)
		{
			object v = get(key);
			if (v == null && (v = mappingFunction.apply(key)) != null)
				put(key, v);
			return v;
		}

		public interface Entry
		{
			object getKey();
			object getValue();
			object setValue(object value);
		}
	}
}
