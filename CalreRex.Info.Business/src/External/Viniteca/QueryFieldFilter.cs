/*
 * Writes one typed condition of a Viniteca query filter as a JSON property named after the field.
 * It must be called while the writer is inside an open object, as QueryFilter.ToJsonString does.
 */
using System.Text.Json;

namespace CalreRex.Info.Business.External.Viniteca;

/// <summary>
/// Condition on one field: "field": { "operator": ..., "type": ..., "value": ... }.
/// </summary>
public class QueryFieldFilter<T> : IQueryFieldFilter
{
    public string Field { get; set; }

    public QueryFilterOperator Operator { get; set; }

    public QueryFilterType Type { get; set; }

    public T Value { get; set; }

    public void WriteJson(Utf8JsonWriter jsonWriter)
    {
        jsonWriter.WritePropertyName(Field);
        jsonWriter.WriteStartObject();
        jsonWriter.WritePropertyName("operator");
        JsonSerializer.Serialize(jsonWriter, Operator);
        jsonWriter.WritePropertyName("type");
        JsonSerializer.Serialize(jsonWriter, Type);
        jsonWriter.WritePropertyName("value");
        // Written by the default serializer for T, so the JSON type follows the generic argument.
        JsonSerializer.Serialize(jsonWriter, Value);
        jsonWriter.WriteEndObject();
    }
}
