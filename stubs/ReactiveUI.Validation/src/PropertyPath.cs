// Stand-in for ReactiveUI.Validation's property naming: the dotted member path of a property expression, which pairs rules with views.
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ReactiveUI.Validation.Extensions
{
	internal static class PropertyPath
	{
		public static string Of(LambdaExpression expression)
		{
			var names = new Stack<string>();
			var body = expression.Body;
			while (body is UnaryExpression { NodeType: ExpressionType.Convert } convert)
				body = convert.Operand;
			for (var member = body as MemberExpression; member != null; member = member.Expression as MemberExpression)
				names.Push(member.Member.Name);
			return string.Join(".", names);
		}
	}
}
