// Stand-in for the servlet API that Jetty 6 ships (javax.servlet, javax.servlet.http): HttpServlet and its request
// and response.
namespace javax.servlet
{
	public class ServletException : java.lang.Exception
	{
		public ServletException(string message) : base(message)
		{
		}

		public ServletException(string message, System.Exception cause) : base(message, cause)
		{
		}
	}
}

namespace javax.servlet.http
{
	public interface HttpServletRequest
	{
		string getMethod();
		string getRequestURI();
		string getQueryString();
		/// <summary>A query-string parameter, URL-decoded; the first when it is given more than once.</summary>
		string getParameter(string name);
		string getHeader(string name);
		string getContentType();
		int getContentLength();
		string getRemoteAddr();
		java.io.InputStream getInputStream();
	}

	public interface HttpServletResponse
	{
		public const int SC_OK = 200;
		public const int SC_BAD_REQUEST = 400;
		public const int SC_UNAUTHORIZED = 401;
		public const int SC_FORBIDDEN = 403;
		public const int SC_NOT_FOUND = 404;
		public const int SC_METHOD_NOT_ALLOWED = 405;
		public const int SC_INTERNAL_SERVER_ERROR = 500;

		void setStatus(int sc);
		void sendError(int sc, string msg);
		void setContentType(string type);
		void setHeader(string name, string value);
		java.io.OutputStream getOutputStream();
	}

	/// <summary>A servlet answering HTTP requests; service() calls doGet or doPost after the request method.</summary>
	public abstract class HttpServlet : java.lang.Object
	{
		public virtual void service(HttpServletRequest req, HttpServletResponse resp)
		{
			switch (req.getMethod())
			{
				case "GET":
					doGet(req, resp);
					break;
				case "POST":
					doPost(req, resp);
					break;
				default:
					resp.sendError(HttpServletResponse.SC_METHOD_NOT_ALLOWED, "Method " + req.getMethod() + " is not supported");
					break;
			}
		}

		protected virtual void doGet(HttpServletRequest req, HttpServletResponse resp) =>
			resp.sendError(HttpServletResponse.SC_METHOD_NOT_ALLOWED, "HTTP method GET is not supported by this URL");

		protected virtual void doPost(HttpServletRequest req, HttpServletResponse resp) =>
			resp.sendError(HttpServletResponse.SC_METHOD_NOT_ALLOWED, "HTTP method POST is not supported by this URL");
	}
}
