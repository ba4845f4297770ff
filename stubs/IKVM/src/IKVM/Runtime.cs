// Stand-in for the IKVM runtime: class literals, exception mapping and dynamic member binding (IKVM.Runtime).
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace IKVM.Runtime
{
	/// <summary>The Java class literal <c>T.class</c>.</summary>
	public static class ClassLiteral<T>
	{
		public static java.lang.Class Value { get; } = java.lang.Class.of(typeof(T));
	}

	/// <summary>Method handles bound by ByteCodeHelper.DynamicBinderMemberLookup (MH returns a value, MHV does not).</summary>
	public delegate TResult MH<TResult>();
	public delegate TResult MH<T1, TResult>(T1 a1);
	public delegate void MHV<T1>(T1 a1);
	public delegate void MHV<T1, T2>(T1 a1, T2 a2);

	public static class ByteCodeHelper
	{
		[Flags]
		public enum MapFlags
		{
			None = 0,
			NoRemapping = 1,
			Unused = 2,
		}

		/// <summary>
		/// Gives the exception as the Java exception type T that a Java catch clause names, or null when it is
		/// not one. .NET exceptions are first mapped to their Java counterparts (unless NoRemapping).
		/// </summary>
		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			if (x is T t)
				return t;
			if ((mode & MapFlags.NoRemapping) != 0 && typeof(T) != typeof(Exception) && typeof(T) != typeof(java.lang.Throwable))
				return null;
			return java.lang.Throwable.map(x) as T;
		}

		public static java.lang.Class DynamicClassLiteral(string clazz, ikvm.@internal.CallerID callerId)
		{
			return java.lang.Class.forName(clazz);
		}

		public static void DynamicNewCheckOnly(java.lang.Class clazz)
		{
			System.Type t = clazz.type;
			if (t.IsAbstract || t.IsInterface)
				throw new java.lang.InstantiationError(clazz.getName());
		}

		/// <summary>
		/// Binds a method handle: kind 8 (newInvokeSpecial) is a constructor, the other kinds are methods whose
		/// receiver, for an instance method, is the delegate's first argument.
		/// </summary>
		public static T DynamicBinderMemberLookup<T>(int kind, string clazz, string name, string sig, ikvm.@internal.CallerID callerId) where T : Delegate
		{
			System.Type type = java.lang.Class.forName(clazz).type;
			MethodInfo invoke = typeof(T).GetMethod("Invoke");
			ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			Expression body;
			if (kind == 8)
			{
				ConstructorInfo ctor = type.GetConstructors(all).FirstOrDefault(c => c.GetParameters().Length == ps.Length)
					?? throw new java.lang.NoSuchMethodError(clazz + ".<init>" + sig);
				body = Expression.New(ctor, ps.Select((p, i) => (Expression)Expression.Convert(p, ctor.GetParameters()[i].ParameterType)));
			}
			else
			{
				MethodInfo m = type.GetMethods(all).FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == (mi.IsStatic ? ps.Length : ps.Length - 1))
					?? throw new java.lang.NoSuchMethodError(clazz + "." + name + sig);
				int skip = m.IsStatic ? 0 : 1;
				var args = m.GetParameters().Select((p, i) => (Expression)Expression.Convert(ps[i + skip], p.ParameterType));
				body = m.IsStatic ? Expression.Call(m, args) : Expression.Call(Expression.Convert(ps[0], type), m, args);
			}
			if (invoke.ReturnType == typeof(void))
			{
				if (body.Type != typeof(void))
					body = Expression.Block(typeof(void), body);
			}
			else if (body.Type != invoke.ReturnType)
				body = Expression.Convert(body, invoke.ReturnType);
			return Expression.Lambda<T>(body, ps).Compile();
		}
	}
}
