// Stand-in for Apache Log4j 2 core (org.apache.logging.log4j.core.config): the plugin annotation interfaces whose
// attribute classes the Java client library holds.
namespace org.apache.logging.log4j.core.config
{
	public interface Order : java.lang.annotation.Annotation
	{
		int value();
	}
}

namespace org.apache.logging.log4j.core.config.plugins
{
	public interface Plugin : java.lang.annotation.Annotation
	{
		string name();
		string category();
		string elementType();
		bool printObject();
		bool deferChildren();
	}

	public interface PluginAliases : java.lang.annotation.Annotation
	{
		string[] value();
	}

	public interface PluginNode : java.lang.annotation.Annotation
	{
	}
}

namespace org.apache.logging.log4j.core.config.plugins.validation.constraints
{
	public interface ValidHost : java.lang.annotation.Annotation
	{
		string message();
	}

	public interface ValidPort : java.lang.annotation.Annotation
	{
		string message();
	}
}
