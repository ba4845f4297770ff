// Stand-in for Guava's cache (com.google.common.cache): CacheBuilder, CacheLoader, LoadingCache and removal listeners.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace com.google.common.cache
{
	public sealed class CacheBuilder : java.lang.Object
	{
		private long expireAfterAccessMillis = -1;
		private RemovalListener listener;

		private CacheBuilder()
		{
		}

		public static CacheBuilder newBuilder() => new CacheBuilder();

		public CacheBuilder expireAfterAccess(long duration, java.util.concurrent.TimeUnit unit)
		{
			if (duration < 0)
				throw new java.lang.IllegalArgumentException("duration cannot be negative: " + duration + " " + unit);
			// A second call overwrites the duration; Guava throws IllegalStateException.
			expireAfterAccessMillis = unit.toMillis(duration);
			return this;
		}

		public CacheBuilder removalListener(RemovalListener listener)
		{
			// A second listener replaces the first and null is accepted; Guava throws for both.
			this.listener = listener;
			return this;
		}

		public LoadingCache build(CacheLoader loader) => new LocalLoadingCache(loader, expireAfterAccessMillis, listener);
	}

	public abstract class CacheLoader : java.lang.Object
	{
		public abstract object load(object key);
	}

	public interface LoadingCache
	{
		/// <summary>The value for the key, loaded by the CacheLoader when absent.</summary>
		object getUnchecked(object key);

		/// <summary>The live entries as a map.</summary>
		java.util.concurrent.ConcurrentMap asMap();

		/// <summary>Discards all entries; the removal listener is told of each.</summary>
		void invalidateAll();
	}

	public interface RemovalListener
	{
		void onRemoval(RemovalNotification notification);
	}

	public sealed class RemovalNotification : java.lang.Object
	{
		private readonly object value;

		internal RemovalNotification(object value)
		{
			this.value = value;
		}

		/// <summary>The value of the entry that was removed (because it expired or was invalidated).</summary>
		public object getValue() => value;
	}

	/// <summary>
	/// Entries live in a ConcurrentHashMap; like Guava, expired entries are removed (and the listener told)
	/// while the cache is used, not by a background thread.
	/// </summary>
	internal sealed class LocalLoadingCache : java.lang.Object, LoadingCache
	{
		private readonly CacheLoader loader;
		private readonly long expireAfterAccessMillis;
		private readonly RemovalListener listener;
		private readonly java.util.concurrent.ConcurrentHashMap map = new java.util.concurrent.ConcurrentHashMap();
		private readonly Dictionary<object, long> lastAccess = new Dictionary<object, long>();

		internal LocalLoadingCache(CacheLoader loader, long expireAfterAccessMillis, RemovalListener listener)
		{
			this.loader = loader;
			this.expireAfterAccessMillis = expireAfterAccessMillis;
			this.listener = listener;
		}

		public object getUnchecked(object key)
		{
			if (key == null)
				throw new java.lang.NullPointerException();
			EvictExpired();
			object value;
			lock (lastAccess)
			{
				value = map.get(key);
				if (value == null)
				{
					try
					{
						value = loader.load(key);
					}
					catch (Exception e)
					{
						// Guava wraps an Error from the loader in ExecutionError, not
						// UncheckedExecutionException.
						throw new com.google.common.util.concurrent.UncheckedExecutionException(e);
					}
					// Guava throws InvalidCacheLoadException here instead.
					if (value == null)
						throw new java.lang.IllegalStateException("CacheLoader returned null for key " + key + ".");
					map.put(key, value);
				}
				lastAccess[key] = Stopwatch.GetTimestamp();
			}
			return value;
		}

		public java.util.concurrent.ConcurrentMap asMap()
		{
			EvictExpired();
			// Reads and writes through this map set no access time, so entries put there, until
			// read by getUnchecked, neither expire nor are invalidated; Guava counts them as
			// access.
			return map;
		}

		public void invalidateAll()
		{
			var removed = new List<RemovalNotification>();
			lock (lastAccess)
			{
				foreach (object key in new List<object>(lastAccess.Keys))
				{
					object value = map.remove(key);
					if (value != null)
						removed.Add(new RemovalNotification(value));
				}
				lastAccess.Clear();
			}
			foreach (var notification in removed)
				listener?.onRemoval(notification);
		}

		private void EvictExpired()
		{
			if (expireAfterAccessMillis < 0)
				return;
			var expired = new List<RemovalNotification>();
			lock (lastAccess)
			{
				long now = Stopwatch.GetTimestamp();
				foreach (var entry in new List<KeyValuePair<object, long>>(lastAccess))
				{
					if (Stopwatch.GetElapsedTime(entry.Value, now).TotalMilliseconds < expireAfterAccessMillis)
						continue;
					lastAccess.Remove(entry.Key);
					object value = map.remove(entry.Key);
					if (value != null)
						expired.Add(new RemovalNotification(value));
				}
			}
			foreach (var notification in expired)
				listener?.onRemoval(notification);
		}
	}
}

namespace com.google.common.util.concurrent
{
	public class UncheckedExecutionException : java.lang.RuntimeException
	{
		public UncheckedExecutionException(Exception cause) : base(cause)
		{
		}
	}
}
