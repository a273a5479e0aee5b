/*
 * Reports a product batch's real quantity for a vendor, site and location as one flat row.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

public class OenologicalProductQuantityInfo
{
    [JsonPropertyName("fournisseur")]
    public string Vendor { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    [JsonPropertyName("numeroLot")]
    public string BatchNumber { get; set; }

    [JsonPropertyName("unite")]
    public string Unit { get; set; }

    [JsonPropertyName("lotActif")]
    public bool Active { get; set; }

    /// <summary>
    /// Nullable, so a batch without an expiration date binds to null; RealQuantity is a double and
    /// reads as 0 when omitted.
    /// </summary>
    [JsonPropertyName("dlu")]
    public DateTime? ExpirationDate { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("lieu")]
    public string Location { get; set; }

    [JsonPropertyName("quantiteReelle")]
    public double RealQuantity { get; set; }
}
