/*
 * Request with a body. ToRestRequest lets the base build the message, then serializes Content with
 * the caller's JSON options into a StringContent. That content uses ContentType, or
 * application/json with UTF-8 when ContentType is null.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;

namespace Id.Service.Caller
{
    public class BasicBodyRequest<T> : BasicRequest where T : class
    {
        public T Content { get; set; }

        public BasicBodyRequest(string service) : this(service, null) { }

        public MediaTypeHeaderValue ContentType { get; set; } = DefaultContentType;

        static readonly MediaTypeHeaderValue DefaultContentType = new MediaTypeHeaderValue("application/json")
        {
            CharSet = "utf-8"
        };

        public BasicBodyRequest(string service, T content, MediaTypeHeaderValue contentType = null)
            : base(service)
        {
            Content = content;
            // A null argument keeps the shared default media type.
            ContentType = contentType ?? DefaultContentType;
        }

        public override HttpRequestMessage ToRestRequest(string baseUrl, HttpMethod method, JsonSerializerOptions jsonSettings)
        {
            var request = base.ToRestRequest(baseUrl, method, jsonSettings);

            // Serialize content.
            var body = new StringContent(JsonSerializer.Serialize(Content, jsonSettings), ContentType ?? DefaultContentType);
            // A null Content still produces a body, because JsonSerializer.Serialize writes the
            // literal "null".
            request.Content = body;

            return request;
        }
    }
}
