/*
 * JSON shape of a winemaking product that is taken from stock and added on a movement operation.
 * The input/output model derives from it without adding anything.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement.Common;

/// <summary>
/// Winemaking product added on a movement operation, with the stock it is taken from.
/// </summary>
public abstract class AbstractOenologicalProductAddingInfo
{
    [JsonPropertyName("produit")]
    public string Product { get; set; }

    [JsonPropertyName("lot")]
    public string Batch { get; set; }

    /// <summary>
    /// A decimal quantity that reads as 0 when the key is missing.
    /// </summary>
    [JsonPropertyName("quantite")]
    public decimal Quantity { get; set; }

    [JsonPropertyName("observation")]
    public string Observation { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("lieu")]
    public string Location { get; set; }

    [JsonPropertyName("tiers")]
    public string Third { get; set; }

    [JsonPropertyName("dateLimite")]
    public DateTime? Date { get; set; }

    [JsonPropertyName("majStock")]
    public bool Update { get; set; }
}
