/*
 * Report definition returned by the document generator; the JSON property names map to these
 * fields.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.External.DocumentGenerator;

public class ReportDefinition
{
    [JsonPropertyName("reportId")]
    public int ReportId { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("reportTypeVersionId")]
    public int ReportTypeVersionId { get; set; }
}
