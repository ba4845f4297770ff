// Stand-in for the Java class library: java.lang.reflect.Type and ParameterizedType.
namespace java.lang.reflect
{
	public interface Type
	{
	}

	public interface ParameterizedType : Type
	{
		Type[] getActualTypeArguments();
		Type getRawType();
	}
}
