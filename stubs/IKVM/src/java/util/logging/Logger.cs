// Stand-in for the Java class library: java.util.logging's named loggers, levels, records and filters; a record
// that the level and the filter let through is written to System.Diagnostics.Trace.
using System.Collections.Concurrent;

namespace java.util.logging
{
	public interface Filter
	{
		bool isLoggable(LogRecord record);
	}

	public class Level : java.lang.Object
	{
		public static readonly Level SEVERE = new Level("SEVERE", 1000);
		public static readonly Level WARNING = new Level("WARNING", 900);
		public static readonly Level INFO = new Level("INFO", 800);

		private readonly string name;
		private readonly int value;

		protected Level(string name, int value)
		{
			this.name = name;
			this.value = value;
		}

		public string getName() => name;
		public int intValue() => value;
		public override bool equals(object o) => o is Level l && l.value == value;
		public override int hashCode() => value;
		public override string toString() => name;
	}

	public class LogRecord : java.lang.Object
	{
		private readonly Level level;
		private readonly string message;

		public LogRecord(Level level, string msg)
		{
			this.level = level;
			message = msg;
		}

		public virtual Level getLevel() => level;
		public virtual string getMessage() => message;
	}

	public class Logger : java.lang.Object
	{
		private static readonly ConcurrentDictionary<string, Logger> loggers = new ConcurrentDictionary<string, Logger>();
		private readonly string name;
		private volatile Filter filter;

		protected Logger(string name) { this.name = name; }

		public static Logger getLogger(string name) => loggers.GetOrAdd(name, n => new Logger(n));

		public virtual string getName() => name;
		public virtual void setFilter(Filter newFilter) => filter = newFilter;
		public virtual Filter getFilter() => filter;

		public virtual void log(Level level, string msg) => log(new LogRecord(level, msg));

		public virtual void log(LogRecord record)
		{
			// The threshold is fixed at INFO; in Java it is the logger's effective level, INFO by
			// default through the root logger, and can be changed with setLevel.
			if (record.getLevel().intValue() < Level.INFO.intValue())
				return;
			Filter f = filter;
			if (f != null && !f.isLoggable(record))
				return;
			System.Diagnostics.Trace.WriteLine(record.getLevel() + ": " + name + ": " + record.getMessage());
		}
	}
}
