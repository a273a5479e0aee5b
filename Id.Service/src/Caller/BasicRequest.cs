/*
 * Describes an outgoing call as a service path plus a header set, and builds an HttpRequestMessage
 * from it against a base URL.
 */
using System.Net.Http.Headers;
using System.Text.Json;

namespace Id.Service.Caller;

public class BasicRequest
{
	public string Service { get; init; }
	protected IDictionary<string, string> Headers { get; set; }

	public BasicRequest(string service)
	{
		Service = service;
		Headers = new Dictionary<string, string>();
	}

	public virtual void AddHeader(string header, string value, bool overrideHeader = false)
	{
		// Without overrideHeader an existing value is kept. Remove before Add avoids the
		// duplicate-key exception when replacing.
		if (overrideHeader || !Headers.ContainsKey(header))
		{
			Headers.Remove(header);
			Headers.Add(header, value);
		}
	}

	public virtual void RemoveHeader(string header)
	{
		Headers.Remove(header);
	}

	public virtual HttpRequestMessage ToRestRequest(string baseUrl, HttpMethod method, JsonSerializerOptions jsonSettings)
	{
		var request = new HttpRequestMessage(method, GetServiceUrl(baseUrl));

		request.AddHeaders(Headers);
		
		return request;
	}

	protected virtual Uri GetServiceUrl(string baseUrl)
	{
		var url = baseUrl;
		// A slash is inserted only when neither side has one. For example, a base ending in "api"
		// and service "users" join as ".../api/users".
		if(!url.EndsWith("/") && !Service .StartsWith("/")) {
			url += "/";
		}
		return new Uri(url + Service );
	}
}
