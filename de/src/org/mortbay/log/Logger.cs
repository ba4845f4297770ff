/*
 * Defines a logging facade with debug, info and warn messages that carry up to two argument
 * objects or an exception, a switch for debug output, and lookup of named loggers.
 */
namespace org.mortbay.log
{
	public interface Logger
	{
		/// <summary>
		/// Callers can check this before building debug arguments.
		/// </summary>
		bool isDebugEnabled();
		void debug(string str, object obj1, object obj2);
		void warn(string str, object obj1, object obj2);
		void warn(string str, global::System.Exception t);
		void debug(string str, global::System.Exception t);
		void info(string str, object obj1, object obj2);
		global::org.mortbay.log.Logger getLogger(string str);
		void setDebugEnabled(bool b);
	}
}
