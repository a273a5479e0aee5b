/*
 * Bulk-delete request body; the list starts empty so DeleteDocument adds keys directly.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

public class DocumentBulkDeleteModel
{
    [JsonPropertyName("idents")]
    public IList<DocumentIdentifier> idents { get; set; } = new List<DocumentIdentifier>();
}
