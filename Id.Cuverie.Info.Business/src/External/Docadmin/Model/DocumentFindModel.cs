/*
 * Body of the find request, which wraps the search criteria under "filter".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

public class DocumentFindModel
{
    [JsonPropertyName("filter")]
    public DocumentFilter Filter { get; set; }
}
