// Stand-in for the phone server's generated REST client: the error of a failed request, with its HTTP status code.
using System;

namespace IO.Swagger.Client
{
	public class ApiException : Exception
	{
		/// <summary>The HTTP status code, or 0 when no answer came.</summary>
		public int ErrorCode { get; set; }

		/// <summary>The body of the error answer, if any.</summary>
		public object ErrorContent { get; private set; }

		public ApiException()
		{
		}

		public ApiException(int errorCode, string message, object errorContent = null) : base(message)
		{
			ErrorCode = errorCode;
			ErrorContent = errorContent;
		}
	}
}
