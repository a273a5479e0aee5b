/*
 * Copies each header pair onto the request. TryAddWithoutValidation skips format checks, and
 * headers it refuses, such as content headers, are dropped silently.
 */
namespace Id.Service.Caller
{
	public static class HttpRequestMessageExtensions
	{
		public static void AddHeaders(this HttpRequestMessage request, IDictionary<string, string> headers)
		{
			foreach (KeyValuePair<string, string> p in headers)
			{
				request.Headers.TryAddWithoutValidation(p.Key, p.Value);
			}
		}
	}
}
