/*
 * Holds one outgoing API call as plain data: the request's resource, method, content and
 * parameters, and the response's status, content, headers, URI and error message. It also keeps
 * the duration and the type and message of any exception. Duration and Exception can be set only
 * from inside the assembly.
 */
using System.Net;
using NLog.LayoutRenderers;

namespace Id.Service.Caller
{
	class ExternalApiCallTrace
	{
		public TraceRequest Request { get; set; }

		public TraceResponse Response { get; set; }

		public long Duration { get; internal set; }

		/// <summary>
		/// Keeps the exception as its type name and message rather than the object, so the trace
		/// holds only plain values.
		/// </summary>
		public ExceptionTrace Exception { get; internal set; }

		internal class TraceRequest
		{
			public string Resource { get; init; }

			public string Content { get; init; }

			public IEnumerable<RequestParameter> Parameters { get; init; }

			public string Method { get; init; }
		}

		internal class RequestParameter
		{
			public string Name { get; init; }

			public object Value { get; init; }

			public string Type { get; init; }
		}

		internal class ResponseHeader
		{
			public string Name { get; init; }

			public object Value { get; init; }
		}

		internal class TraceResponse
		{
			public HttpStatusCode StatusCode { get; init; }

			public string Content { get; init; }

			public IEnumerable<ResponseHeader> Headers { get; init; }

			public Uri ResponseUri { get; init; }

			public string ErrorMessage { get; init; }
		}

		internal class ExceptionTrace
		{
			public string Type { get; init; }

			public string Message { get; init; }
		}
	}
}
