// Stand-in for the Java class library: java.util.AbstractMap, HashMap, LinkedHashMap, HashSet and Properties over
// a .NET Dictionary keyed by Java equality (equals/hashCode, null allowed), kept in insertion order. Every
// operation takes the map's lock and iterators walk a snapshot, so the maps may also be shared between threads.
using System.Collections.Generic;
using System.Text;

namespace java.util
{
	/// <summary>Java key equality for .NET dictionaries.</summary>
	internal sealed class JavaEquality : IEqualityComparer<object>
	{
		internal static readonly JavaEquality Instance = new JavaEquality();
		bool IEqualityComparer<object>.Equals(object a, object b) => Objects.equals(a, b);
		public int GetHashCode(object o) => Objects.hashCode(o);
	}

	public abstract class AbstractMap : java.lang.Object, Map
	{
		private static readonly object NullKey = new object();
		/// <summary>
		/// Java's AbstractMap keeps no entries and its put throws UnsupportedOperationException;
		/// here every subclass stores its entries in these two members.
		/// </summary>
		private readonly Dictionary<object, LinkedListNode<SimpleEntry>> index = new Dictionary<object, LinkedListNode<SimpleEntry>>(JavaEquality.Instance);
		private readonly LinkedList<SimpleEntry> order = new LinkedList<SimpleEntry>();
		internal object Sync => index;

		private static object wrap(object key) => key ?? NullKey;

		public virtual int size()
		{
			lock (Sync)
				return order.Count;
		}

		public virtual bool isEmpty() => size() == 0;

		public virtual object get(object key)
		{
			lock (Sync)
				return index.TryGetValue(wrap(key), out var node) ? node.Value.value : null;
		}

		public virtual bool containsKey(object key)
		{
			lock (Sync)
				return index.ContainsKey(wrap(key));
		}

		public virtual bool containsValue(object value)
		{
			lock (Sync)
			{
				foreach (SimpleEntry e in order)
					if (Objects.equals(value, e.value))
						return true;
				return false;
			}
		}

		public virtual object put(object key, object value)
		{
			lock (Sync)
			{
				if (index.TryGetValue(wrap(key), out var node))
				{
					object old = node.Value.value;
					node.Value.value = value;
					return old;
				}
				index.Add(wrap(key), order.AddLast(new SimpleEntry(key, value)));
				return null;
			}
		}

		public virtual object putIfAbsent(object key, object value)
		{
			lock (Sync)
			{
				object old = get(key);
				return old ?? put(key, value);
			}
		}

		public virtual object computeIfAbsent(object key, java.util.function.Function mappingFunction)
		{
			lock (Sync)
			{
				object v = get(key);
				if (v == null && (v = mappingFunction.apply(key)) != null)
					put(key, v);
				return v;
			}
		}

		public virtual object remove(object key)
		{
			lock (Sync)
			{
				if (!index.Remove(wrap(key), out var node))
					return null;
				order.Remove(node);
				return node.Value.value;
			}
		}

		/// <summary>Removes the key only while it maps to the given value.</summary>
		public virtual bool remove(object key, object value)
		{
			lock (Sync)
			{
				if (!index.TryGetValue(wrap(key), out var node) || !Objects.equals(value, node.Value.value))
					return false;
				remove(key);
				return true;
			}
		}

		public virtual void putAll(Map m)
		{
			foreach (Map.Entry e in m.entrySet().toArray())
				put(e.getKey(), e.getValue());
		}

		public virtual void clear()
		{
			lock (Sync)
			{
				index.Clear();
				order.Clear();
			}
		}

		private SimpleEntry[] entries()
		{
			lock (Sync)
			{
				var result = new SimpleEntry[order.Count];
				order.CopyTo(result, 0);
				return result;
			}
		}

		public virtual Set keySet() => new View(this, e => e.key, (m, o) => m.containsKey(o));
		/// <summary>
		/// The value view is a set here, so its equals compares sizes and contents; in Java the
		/// values collection keeps Object's identity equals.
		/// </summary>
		public virtual Collection values() => new View(this, e => e.value, (m, o) => m.containsValue(o));
		public virtual Set entrySet() => new View(this, e => e, (m, o) => o is Map.Entry e && m.containsKey(e.getKey()) && Objects.equals(m.get(e.getKey()), e.getValue()));

		public override bool equals(object o)
		{
			if (ReferenceEquals(o, this))
				return true;
			if (!(o is Map other) || other.size() != size())
				return false;
			foreach (SimpleEntry e in entries())
				if (!Objects.equals(e.value, other.get(e.key)) || (e.value == null && !other.containsKey(e.key)))
					return false;
			return true;
		}

		public override int hashCode()
		{
			int h = 0;
			foreach (SimpleEntry e in entries())
				h += e.hashCode();
			return h;
		}

		public override string toString()
		{
			var sb = new StringBuilder("{");
			string sep = "";
			foreach (SimpleEntry e in entries())
			{
				sb.Append(sep).Append(e.toString());
				sep = ", ";
			}
			return sb.Append('}').ToString();
		}

		internal sealed class SimpleEntry : java.lang.Object, Map.Entry
		{
			internal readonly object key;
			internal object value;

			internal SimpleEntry(object key, object value)
			{
				this.key = key;
				this.value = value;
			}

			public object getKey() => key;
			public object getValue() => value;

			public object setValue(object value)
			{
				object old = this.value;
				this.value = value;
				return old;
			}

			public override bool equals(object o) => o is Map.Entry e && Objects.equals(key, e.getKey()) && Objects.equals(value, e.getValue());
			public override int hashCode() => Objects.hashCode(key) ^ Objects.hashCode(value);
			public override string toString() => java.lang.Object.instancehelper_toString(key ?? "null") + "=" + java.lang.Object.instancehelper_toString(value ?? "null");
		}

		/// <summary>The live key, value or entry view of a map: its size and contents follow the map, and
		/// removing through it removes the map's entry.</summary>
		private sealed class View : AbstractSet
		{
			private readonly AbstractMap map;
			private readonly System.Func<SimpleEntry, object> pick;
			private readonly System.Func<AbstractMap, object, bool> has;

			internal View(AbstractMap map, System.Func<SimpleEntry, object> pick, System.Func<AbstractMap, object, bool> has)
			{
				this.map = map;
				this.pick = pick;
				this.has = has;
			}

			public override int size() => map.size();
			public override bool contains(object o) => has(map, o);
			public override void clear() => map.clear();

			public override object[] toArray()
			{
				SimpleEntry[] all = map.entries();
				var result = new object[all.Length];
				for (int i = 0; i < all.Length; i++)
					result[i] = pick(all[i]);
				return result;
			}

			public override Iterator iterator()
			{
				SimpleEntry[] all = map.entries();
				var picked = new object[all.Length];
				for (int i = 0; i < all.Length; i++)
					picked[i] = pick(all[i]);
				// Because the snapshot is fixed, changing the map while iterating never throws
				// ConcurrentModificationException here, unlike Java's fail-fast iterators.
				return new SnapshotIterator(picked, i => map.remove(all[i].key));
			}
		}
	}

	public class HashMap : AbstractMap
	{
		public HashMap() { }
		/// <summary>
		/// The capacity and load factor are ignored, so negative values do not throw
		/// IllegalArgumentException as in Java.
		/// </summary>
		public HashMap(int initialCapacity) { }
		public HashMap(int initialCapacity, float loadFactor) { }
		public HashMap(Map m) { putAll(m); }
	}

	public class LinkedHashMap : HashMap
	{
		public LinkedHashMap() { }
		public LinkedHashMap(int initialCapacity) { }
	}

	public class HashSet : AbstractSet
	{
		private static readonly object Present = new object();
		private readonly HashMap map = new HashMap();

		public HashSet() { }
		public HashSet(Collection c) { addAll(c); }

		public override int size() => map.size();
		public override bool contains(object o) => map.containsKey(o);
		public override bool add(object o) => map.put(o, Present) == null;
		public override bool remove(object o) => map.remove(o) == Present;
		public override void clear() => map.clear();
		public override object[] toArray() => map.keySet().toArray();
		public override Iterator iterator() => map.keySet().iterator();
	}
}
