/*
 * Cancellation block read from a document header's "annulation" JSON object; both fields stay
 * plain strings.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

public class DocumentCancelationInfo
{
    [JsonPropertyName("topAnnule")]
    public string CancelFlag { get; set; }

    [JsonPropertyName("commentaire")]
    public string Comment { get; set; }
}
