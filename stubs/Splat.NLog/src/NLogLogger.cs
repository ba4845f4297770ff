// Stand-in for Splat.NLog's logger: a Splat ILogger that writes to an NLog logger.
using System;
using NLogLevel = NLog.LogLevel;

namespace Splat.NLog
{
	internal sealed class NLogLogger : ILogger
	{
		private readonly global::NLog.Logger _logger;

		public NLogLogger(global::NLog.Logger logger)
		{
			_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		}

		/// <summary>The lowest level that the NLog configuration lets through for this logger.</summary>
		public LogLevel Level =>
			_logger.IsDebugEnabled ? LogLevel.Debug
			: _logger.IsInfoEnabled ? LogLevel.Info
			: _logger.IsWarnEnabled ? LogLevel.Warn
			: _logger.IsErrorEnabled ? LogLevel.Error
			: LogLevel.Fatal;

		public void Write(string message, LogLevel logLevel) => Log(_logger, null, message, logLevel);

		public void Write(Exception exception, string message, LogLevel logLevel) => Log(_logger, exception, message, logLevel);

		public void Write(string message, Type type, LogLevel logLevel) => Log(LoggerFor(type), null, message, logLevel);

		public void Write(Exception exception, string message, Type type, LogLevel logLevel) => Log(LoggerFor(type), exception, message, logLevel);

		private global::NLog.Logger LoggerFor(Type type) =>
			type == null ? _logger : global::NLog.LogManager.GetLogger(type.FullName ?? type.Name);

		private static void Log(global::NLog.Logger logger, Exception exception, string message, LogLevel logLevel)
		{
			var level = ToNLog(logLevel);
			if (!logger.IsEnabled(level))
				return;
			// The message is already formatted: as an event without parameters NLog writes it as it is.
			logger.Log(new global::NLog.LogEventInfo(level, logger.Name, message) { Exception = exception });
		}

		private static NLogLevel ToNLog(LogLevel logLevel) => logLevel switch
		{
			LogLevel.Debug => NLogLevel.Debug,
			LogLevel.Info => NLogLevel.Info,
			LogLevel.Warn => NLogLevel.Warn,
			LogLevel.Error => NLogLevel.Error,
			_ => NLogLevel.Fatal,
		};
	}
}
