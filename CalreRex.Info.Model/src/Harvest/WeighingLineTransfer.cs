using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// One weighing line as it appears in a transfer. Bill, pallet, line number and line type are
/// required, so deserialization fails when any of them is absent. Quantity may be null. Crates is
/// marked JsonReadOnly and is returned rather than accepted.
/// </summary>
public class WeighingLineTransfer
{
    /// <summary>
    /// Récupère ou définit la valeur du bon de pesée original/destination.
    /// </summary>
    [JsonPropertyName("bon")]
    public virtual required string BillNumber { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la palette de pesée originale/destination.
    /// </summary>
    [JsonPropertyName("identifiantPalette")]
    public virtual required string WeighingPaletteIdentifier { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du numéro-ligne de pesée originale.
    /// </summary>
    [JsonPropertyName("numeroLigne")]
    public virtual required int LineNumber { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur le type de la ligne de pesée originale.
    /// </summary>
    [JsonPropertyName("typeLigne")]
    public virtual required string LineType { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la quantité de la ligne de pesée originale.
    /// </summary>
    [JsonPropertyName("quantite")]
    public virtual decimal? Quantity { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du nombre de caisses de la ligne de pesée originale.
    /// </summary>
    [JsonPropertyName("caisses")]
    [JsonReadOnly]
    public virtual ushort Crates { get; set; }
}
