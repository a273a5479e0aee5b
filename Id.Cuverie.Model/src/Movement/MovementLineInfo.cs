/*
 * Models one line of a movement operation as a transfer from a source to a destination. Both ends
 * share MovementLineEnd's code, product, quantity and volumes; MovementLineSource adds a batch
 * number, three numeric parameters and product site, place and vendor, while
 * MovementLineDestination adds nothing.
 */
using Id.Cuverie.Model.WineTank;

using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class MovementLineInfo
{
    [JsonPropertyName("numero")]
    public string? MovementNumber { get; set; }

    [JsonPropertyName("numeroOperation")]
    public string? OperationNumber { get; set; }

    [JsonPropertyName("typeLigne")]
    public string? LineType { get; set; }

    [JsonPropertyName("numLigne")]
    public string? NumberLine { get; set; }

    [JsonPropertyName("operation")]
    public string? Operation { get; set; }

    [JsonPropertyName("dateHeureOperation")]
    public DateTime? OperationInstant { get; set; }

    [JsonPropertyName("typeMouvement")]
    public string? MovementKind { get; set; }

    /// <summary>
    /// Typed as the derived classes, so System.Text.Json writes the source-only fields; retyping
    /// these properties to MovementLineEnd would drop them, since the serializer uses the declared
    /// type.
    /// </summary>
    [JsonPropertyName("source")]
    public MovementLineSource Source { get; set; }

    [JsonPropertyName("destination")]
    public MovementLineDestination Destination { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("modeOuvertFerme")]
    public OpenCloseState OpenedClosed { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("valide")]
    public bool Valid { get; set; }
}

public class MovementLineEnd
{
    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    /// <summary>
    /// Quantity, TransferedVolume and FinalVolume are non-nullable decimals, so an end that omits
    /// them reads as 0.
    /// </summary>
    [JsonPropertyName("quantite")]
    public decimal Quantity { get; set; }

    [JsonPropertyName("volumeTransfere")]
    public decimal TransferedVolume { get; set; }

    [JsonPropertyName("volumeFinal")]
    public decimal FinalVolume { get; set; }
}

public class MovementLineSource : MovementLineEnd
{
    [JsonPropertyName("numLotProduit")]
    public string ProductBatchNumber { get; set; }

    /// <summary>
    /// Three generic decimal parameters, each 0 when absent; nothing in these types gives them a
    /// meaning.
    /// </summary>
    [JsonPropertyName("param1")]
    public decimal Parameter1 { get; set; }

    [JsonPropertyName("param2")]
    public decimal Parameter2 { get; set; }

    [JsonPropertyName("param3")]
    public decimal Parameter3 { get; set; }

    [JsonPropertyName("sitePo")]
    public string OenlogicalProductSite { get; set; }

    [JsonPropertyName("lieuPo")]
    public string OenlogicalProductPlace { get; set; }

    [JsonPropertyName("fournisseurPo")]
    public string OenlogicalProductVendor { get; set; }
}

public class MovementLineDestination : MovementLineEnd
{
}
