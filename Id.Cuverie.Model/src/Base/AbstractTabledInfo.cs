/*
 * Abstract base for reference entries that carry a code, a label, an active flag sent as "actif"
 * and a long sort order.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Base;

public abstract class AbstractTabledInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("libelle")]
    public string Libelle { get; set; }

    [JsonPropertyName("actif")]
    public bool DonneeActive { get; set; }

    [JsonPropertyName("ordre")]
    public long Ordre { get; set; }
}
