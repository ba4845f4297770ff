// Stand-in for the Java class library: java.util.AbstractCollection, AbstractList and AbstractSet, with Java's
// equals/hashCode/toString of collections; lists are kept in a .NET List<object>.
using System.Collections.Generic;
using System.Text;

namespace java.util
{
	public abstract class AbstractCollection : java.lang.Object, Collection
	{
		public abstract Iterator iterator();
		public abstract int size();

		public virtual bool isEmpty() => size() == 0;
		public virtual bool add(object o) => throw new java.lang.UnsupportedOperationException();

		public virtual bool contains(object o)
		{
			for (Iterator it = iterator(); it.hasNext();)
				if (Objects.equals(o, it.next()))
					return true;
			return false;
		}

		public virtual bool remove(object o)
		{
			for (Iterator it = iterator(); it.hasNext();)
			{
				if (Objects.equals(o, it.next()))
				{
					it.remove();
					return true;
				}
			}
			return false;
		}

		public virtual bool addAll(Collection c)
		{
			bool changed = false;
			foreach (object o in c.toArray())
				changed |= add(o);
			return changed;
		}

		public virtual void clear()
		{
			for (Iterator it = iterator(); it.hasNext();)
			{
				it.next();
				it.remove();
			}
		}

		public virtual object[] toArray()
		{
			var result = new List<object>();
			for (Iterator it = iterator(); it.hasNext();)
				result.Add(it.next());
			return result.ToArray();
		}

		public override string toString()
		{
			var sb = new StringBuilder("[");
			string sep = "";
			foreach (object o in toArray())
			{
				sb.Append(sep).Append(ReferenceEquals(o, this) ? "(this Collection)" : java.lang.Object.instancehelper_toString(o ?? "null"));
				sep = ", ";
			}
			return sb.Append(']').ToString();
		}
	}

	/// <summary>Iterates a snapshot; remove() hands the index of the last returned element to the live collection.</summary>
	internal sealed class SnapshotIterator : java.lang.Object, Iterator, Enumeration
	{
		private readonly object[] items;
		private readonly System.Action<int> remover;
		private int cursor;

		internal SnapshotIterator(object[] items, System.Action<int> remover)
		{
			this.items = items;
			this.remover = remover;
		}

		public bool hasNext() => cursor < items.Length;

		public object next()
		{
			// Java iterators throw NoSuchElementException past the end; this stub throws
			// IllegalStateException.
			if (cursor >= items.Length)
				throw new java.lang.IllegalStateException("no more elements");
			return items[cursor++];
		}

		public void remove()
		{
			// There is no check for a second remove() after one next(), so it calls the remover
			// again on the same index, where Java throws IllegalStateException.
			if (cursor == 0 || remover == null)
				throw new java.lang.UnsupportedOperationException("remove");
			remover(cursor - 1);
		}

		public bool hasMoreElements() => hasNext();
		public object nextElement() => next();
	}

	public abstract class AbstractList : AbstractCollection, List
	{
		/// <summary>
		/// Unlike Java's AbstractList, which keeps no elements and whose add throws
		/// UnsupportedOperationException unless overridden, every subclass here stores its elements
		/// in this list and can add.
		/// </summary>
		internal readonly List<object> items;

		protected AbstractList() : this(new List<object>()) { }
		internal AbstractList(List<object> items) { this.items = items; }

		public override int size() => items.Count;
		public virtual object get(int index) => items[check(index, items.Count)];

		public virtual object set(int index, object element)
		{
			object old = items[check(index, items.Count)];
			items[index] = element;
			return old;
		}

		public override bool add(object o)
		{
			items.Add(o);
			return true;
		}

		public virtual void add(int index, object element) => items.Insert(check(index, items.Count + 1), element);

		public virtual object remove(int index)
		{
			object old = items[check(index, items.Count)];
			items.RemoveAt(index);
			return old;
		}

		public override bool remove(object o)
		{
			int i = indexOf(o);
			if (i < 0)
				return false;
			items.RemoveAt(i);
			return true;
		}

		public virtual int indexOf(object o) => items.FindIndex(x => Objects.equals(o, x));
		public override bool contains(object o) => indexOf(o) >= 0;

		public override bool addAll(Collection c)
		{
			object[] a = c.toArray();
			items.AddRange(a);
			return a.Length != 0;
		}

		public override void clear() => items.Clear();
		public override object[] toArray() => items.ToArray();
		public override Iterator iterator() => new Itr(this);

		public override bool equals(object o)
		{
			if (ReferenceEquals(o, this))
				return true;
			if (!(o is List other))
				return false;
			object[] mine = toArray(), theirs = other.toArray();
			if (mine.Length != theirs.Length)
				return false;
			for (int i = 0; i < mine.Length; i++)
				if (!Objects.equals(mine[i], theirs[i]))
					return false;
			return true;
		}

		public override int hashCode()
		{
			int h = 1;
			foreach (object o in toArray())
				h = 31 * h + Objects.hashCode(o);
			return h;
		}

		private static int check(int index, int limit)
		{
			if (index < 0 || index >= limit)
				throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + (limit));
			return index;
		}

		/// <summary>Walks the live list by index; remove() takes out the last returned element.</summary>
		private sealed class Itr : java.lang.Object, Iterator
		{
			private readonly AbstractList list;
			private int cursor;
			private int lastRet = -1;

			internal Itr(AbstractList list) { this.list = list; }

			public bool hasNext() => cursor < list.size();

			public object next()
			{
				// Past the end, get throws IndexOutOfBoundsException here; Java's iterator turns
				// that into NoSuchElementException, and it also fails fast on concurrent changes,
				// which this one does not.
				object o = list.get(cursor);
				lastRet = cursor++;
				return o;
			}

			public void remove()
			{
				if (lastRet < 0)
					throw new java.lang.IllegalStateException();
				list.remove(lastRet);
				cursor = lastRet;
				lastRet = -1;
			}
		}
	}

	public abstract class AbstractSet : AbstractCollection, Set
	{
		public override bool equals(object o)
		{
			if (ReferenceEquals(o, this))
				return true;
			if (!(o is Set other) || other.size() != size())
				return false;
			foreach (object e in other.toArray())
				if (!contains(e))
					return false;
			return true;
		}

		public override int hashCode()
		{
			int h = 0;
			foreach (object o in toArray())
				h += Objects.hashCode(o);
			return h;
		}
	}

	public class ArrayList : AbstractList
	{
		public ArrayList() { }
		public ArrayList(int initialCapacity) : base(new List<object>(initialCapacity)) { }
		public ArrayList(Collection c) : base(new List<object>(c.toArray())) { }
	}

	public class LinkedList : AbstractList
	{
		public LinkedList() { }
		public LinkedList(Collection c) : base(new List<object>(c.toArray())) { }
	}
}
