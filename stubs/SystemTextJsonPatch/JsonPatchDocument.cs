// Stand-in for the SystemTextJsonPatch package, which no registry serves here: JsonPatchDocument<T>
// under the package's namespace, read from a JSON array of operations and applied through
// Microsoft.AspNetCore.JsonPatch.SystemTextJson.
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.JsonPatch.SystemTextJson;
using Ms = Microsoft.AspNetCore.JsonPatch.SystemTextJson;

namespace SystemTextJsonPatch;

[JsonConverter(typeof(JsonPatchDocumentConverterFactory))]
public class JsonPatchDocument<TModel> where TModel : class
{
    public List<Operation> Operations { get; } = new();

    [JsonIgnore]
    public JsonSerializerOptions SerializerOptions { get; set; } = JsonSerializerOptions.Default;

    /// <summary>
    /// Only the overload taking an error callback exists here; the package's
    /// JsonPatchDocument&lt;T&gt; also has ApplyTo with the model alone.
    /// </summary>
    public void ApplyTo(TModel objectToApplyTo, Action<JsonPatchError> logErrorAction)
    {
        var operations = Operations.Select(o => new Ms.Operations.Operation<TModel>(o.Op, o.Path, o.From, o.Value)).ToList();
        new Ms.JsonPatchDocument<TModel>(operations, SerializerOptions).ApplyTo(objectToApplyTo, logErrorAction);
    }
}

public class Operation
{
    [JsonPropertyName("op")] public string Op { get; set; } = "";
    [JsonPropertyName("path")] public string Path { get; set; } = "";
    [JsonPropertyName("from")] public string? From { get; set; }
    [JsonPropertyName("value")] public object? Value { get; set; }
}

public class JsonPatchDocumentConverterFactory : JsonConverterFactory
{
    public override bool CanConvert(Type typeToConvert) =>
        typeToConvert.IsGenericType && typeToConvert.GetGenericTypeDefinition() == typeof(JsonPatchDocument<>);

    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) =>
        (JsonConverter)Activator.CreateInstance(typeof(Converter<>).MakeGenericType(typeToConvert.GenericTypeArguments[0]))!;

    private class Converter<TModel> : JsonConverter<JsonPatchDocument<TModel>> where TModel : class
    {
        public override JsonPatchDocument<TModel> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var document = new JsonPatchDocument<TModel> { SerializerOptions = options };
            document.Operations.AddRange(JsonSerializer.Deserialize<List<Operation>>(ref reader, options) ?? []);
            return document;
        }

        public override void Write(Utf8JsonWriter writer, JsonPatchDocument<TModel> value, JsonSerializerOptions options) =>
            JsonSerializer.Serialize(writer, value.Operations, options);
    }
}
