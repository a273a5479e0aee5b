/*
 * Document identifier serialized to JSON as identKind and identifier, pairing a kind with its
 * string value.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model
{
    public class DocumentIdentifier
    {
        [JsonPropertyName("identKind")]
        public DocumentIdentifierKind Kind { get; set; }

        [JsonPropertyName("identifier")]
        public string Identifier { get; set; }
    }
}
