// Stand-in for Splat.NLog's registration: makes Splat's log manager hand out NLog loggers named after the logging type.
namespace Splat.NLog
{
	public static class MutableDependencyResolverExtensions
	{
		public static void UseNLogWithWrappingFullLogger(this IMutableDependencyResolver instance)
		{
			var logManager = new FuncLogManager(type =>
				new WrappingFullLogger(new NLogLogger(global::NLog.LogManager.GetLogger(type.FullName ?? type.Name))));
			instance.RegisterConstant(logManager, typeof(ILogManager));
		}
	}
}
