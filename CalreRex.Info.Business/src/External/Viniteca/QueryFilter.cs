/*
 * Collects field conditions in insertion order and writes them as one JSON object, each condition
 * adding its own property.
 */
using System.Text;
using System.Text.Json;

namespace CalreRex.Info.Business.External.Viniteca;

/// <summary>
/// Filter header of a Viniteca query: one entry per filtered field.
/// </summary>
public class QueryFilter
{
    private readonly IList<IQueryFieldFilter> filters = new List<IQueryFieldFilter>();

    public void Add(IQueryFieldFilter filter)
    {
        filters.Add(filter);
    }

    public string ToJsonString()
    {
        using var stream = new MemoryStream();
        // The inner using disposes the writer, flushing its buffered output, before the stream is
        // read.
        using (var writer = new Utf8JsonWriter(stream))
        {
            writer.WriteStartObject();
            // With no filters, the result is "{}".
            foreach (var filter in filters)
            {
                filter.WriteJson(writer);
            }
            writer.WriteEndObject();
        }
        return Encoding.UTF8.GetString(stream.ToArray());
    }
}
