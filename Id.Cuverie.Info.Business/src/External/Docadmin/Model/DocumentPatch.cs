using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

/// <summary>
/// Field changes sent to the document service for the documents of one identifier.
/// </summary>
public class DocumentPatch
{
    [JsonPropertyName("identifier")]
    public DocumentIdentifier Identifier { get; set; }

    [JsonPropertyName("values")]
    public IDictionary<string, string> Values { get; set; }
}
