/*
 * Holds the result of an HTTP call and is built only through two factories. One reads a received
 * response, including its whole body as a string. The other records a request that failed with
 * HttpRequestException, leaving status, headers and content unset.
 */
using System.Net;
using System.Net.Http.Headers;

namespace Id.Service.Caller;

public class RestResponse
{
	public HttpStatusCode StatusCode { get; internal set; }

	public HttpResponseHeaders Headers { get; internal set; }

	public string Content { get; internal set; }

	public Uri ResponseUri { get; internal set; }

	public string ErrorMessage { get; internal set; }

	public Exception ErrorException { get; internal set; }

	private RestResponse() {}

	public static async Task<RestResponse> Create(HttpResponseMessage response)
	{
		return new RestResponse
		{
			StatusCode = response.StatusCode,
			Headers = response.Headers,
			ResponseUri = response.RequestMessage.RequestUri,
			Content = await response.Content.ReadAsStringAsync().ConfigureAwait(false)
		};
	}

	/// <summary>
	/// Marked async without any await, so it completes synchronously.
	/// </summary>
	public static async Task<RestResponse> Create(HttpRequestMessage request, HttpRequestException exc)
	{
		return new RestResponse
		{
			ErrorMessage = exc.Message,
			ErrorException = exc,
			ResponseUri = request.RequestUri
		};
	}
}
