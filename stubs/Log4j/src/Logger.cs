// Stand-in for Apache Log4j 2 (org.apache.logging.log4j): Logger, LogManager and util.Supplier.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;

namespace org.apache.logging.log4j
{
	public interface Logger
	{
		string getName();
		bool isTraceEnabled();
		bool isDebugEnabled();
		bool isInfoEnabled();
		bool isWarnEnabled();
		bool isErrorEnabled();
		bool isFatalEnabled();
		void trace(object message);
		void trace(string message, Exception t);
		void trace(string message, params object[] args);
		void trace(string message, params util.Supplier[] args);
		void debug(object message);
		void debug(string message, Exception t);
		void debug(string message, params object[] args);
		void debug(string message, params util.Supplier[] args);
		void info(object message);
		void info(string message, Exception t);
		void info(string message, params object[] args);
		void info(string message, params util.Supplier[] args);
		void warn(object message);
		void warn(string message, Exception t);
		void warn(string message, params object[] args);
		void warn(string message, params util.Supplier[] args);
		void error(object message);
		void error(string message, Exception t);
		void error(string message, params object[] args);
		void error(string message, params util.Supplier[] args);
		void fatal(object message);
		void fatal(string message, Exception t);
		void fatal(string message, params object[] args);
		void fatal(string message, params util.Supplier[] args);
	}

	public static class LogManager
	{
		private static readonly ConcurrentDictionary<string, Logger> Loggers = new ConcurrentDictionary<string, Logger>();

		public static Logger getLogger(java.lang.Class clazz) => getLogger(clazz.getName());

		public static Logger getLogger(Type type) => getLogger(type.FullName);

		/// <summary>
		/// A null name gives the logger named by the empty string in this stub; Log4j 2 names the
		/// logger after the calling class instead.
		/// </summary>
		public static Logger getLogger(string name) => Loggers.GetOrAdd(name ?? "", n => new TraceLogger(n));
	}

	/// <summary>
	/// Writes to System.Diagnostics.Trace. Without a configuration Log4j 2 logs ERROR and FATAL only; the
	/// threshold is that same level.
	/// </summary>
	internal sealed class TraceLogger : Logger
	{
		private enum Level { Trace, Debug, Info, Warn, Error, Fatal }

		/// <summary>
		/// The level is fixed in this stub; in Log4j 2 it comes from the configuration, which is
		/// not read here.
		/// </summary>
		private const Level Threshold = Level.Error;
		private readonly string name;

		internal TraceLogger(string name) { this.name = name; }

		public string getName() => name;
		public bool isTraceEnabled() => Level.Trace >= Threshold;
		public bool isDebugEnabled() => Level.Debug >= Threshold;
		public bool isInfoEnabled() => Level.Info >= Threshold;
		public bool isWarnEnabled() => Level.Warn >= Threshold;
		public bool isErrorEnabled() => Level.Error >= Threshold;
		public bool isFatalEnabled() => Level.Fatal >= Threshold;

		public void trace(object message) => Log(Level.Trace, message, null);
		public void trace(string message, Exception t) => Log(Level.Trace, message, t);
		public void trace(string message, params object[] args) => Log(Level.Trace, message, args);
		public void trace(string message, params util.Supplier[] args) => Log(Level.Trace, message, args);
		public void debug(object message) => Log(Level.Debug, message, null);
		public void debug(string message, Exception t) => Log(Level.Debug, message, t);
		public void debug(string message, params object[] args) => Log(Level.Debug, message, args);
		public void debug(string message, params util.Supplier[] args) => Log(Level.Debug, message, args);
		public void info(object message) => Log(Level.Info, message, null);
		public void info(string message, Exception t) => Log(Level.Info, message, t);
		public void info(string message, params object[] args) => Log(Level.Info, message, args);
		public void info(string message, params util.Supplier[] args) => Log(Level.Info, message, args);
		public void warn(object message) => Log(Level.Warn, message, null);
		public void warn(string message, Exception t) => Log(Level.Warn, message, t);
		public void warn(string message, params object[] args) => Log(Level.Warn, message, args);
		public void warn(string message, params util.Supplier[] args) => Log(Level.Warn, message, args);
		public void error(object message) => Log(Level.Error, message, null);
		public void error(string message, Exception t) => Log(Level.Error, message, t);
		public void error(string message, params object[] args) => Log(Level.Error, message, args);
		public void error(string message, params util.Supplier[] args) => Log(Level.Error, message, args);
		public void fatal(object message) => Log(Level.Fatal, message, null);
		public void fatal(string message, Exception t) => Log(Level.Fatal, message, t);
		public void fatal(string message, params object[] args) => Log(Level.Fatal, message, args);
		public void fatal(string message, params util.Supplier[] args) => Log(Level.Fatal, message, args);

		private void Log(Level level, string message, util.Supplier[] suppliers)
		{
			if (level < Threshold)
				return;
			object[] args = new object[suppliers?.Length ?? 0];
			for (int i = 0; i < args.Length; i++)
				args[i] = suppliers[i]?.get();
			Log(level, message, args);
		}

		private void Log(Level level, string message, object[] args)
		{
			if (level < Threshold)
				return;
			// Parameterized messages: each "{}" takes the next argument; a trailing exception is logged as such.
			Exception thrown = args != null && args.Length > 0 ? args[args.Length - 1] as Exception : null;
			var text = new StringBuilder();
			int next = 0;
			for (int i = 0; i < (message ?? "").Length; i++)
			{
				// A backslash before "{}" is not an escape here, unlike in Log4j 2's parameterized
				// messages, so "\{}" still takes an argument.
				if (message[i] == '{' && i + 1 < message.Length && message[i + 1] == '}' && args != null && next < args.Length)
				{
					text.Append(args[next++]);
					i++;
				}
				else
					text.Append(message[i]);
			}
			Write(level, text.ToString(), next < (args?.Length ?? 0) ? thrown : null);
		}

		private void Log(Level level, object message, Exception t)
		{
			if (level >= Threshold)
				Write(level, message?.ToString(), t);
		}

		private void Write(Level level, string text, Exception t)
		{
			// Lines go to System.Diagnostics.Trace, where Log4j 2's default configuration writes
			// to the console. They also carry no thread name, unlike that configuration's default
			// pattern.
			Trace.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {level.ToString().ToUpperInvariant(),-5} {name} - {text}{(t == null ? "" : Environment.NewLine + t)}");
		}
	}
}

namespace org.apache.logging.log4j.util
{
	public interface Supplier
	{
		object get();
	}
}
