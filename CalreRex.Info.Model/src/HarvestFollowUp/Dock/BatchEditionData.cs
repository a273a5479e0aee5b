/*
 * Carries the printable follow-up sheet of one batch: year, center, dock, family and sector, a
 * quality note, capacity and weights, and the palettes composing it. Every text field, the dates
 * included, is a string, so any date formatting is done before the value is set.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class BatchEditionData {

    [JsonPropertyName("numeroLot")]
    public String? BatchNumber { get; set; }

    [JsonPropertyName("annee")]
    public String? Year { get; set; }

    [JsonPropertyName("centre")]
    public String? Center { get; set; }

    [JsonPropertyName("travee")]
    public String? Dock { get; set; }

    [JsonPropertyName("famille")]
    public String? Family { get; set; }

    [JsonPropertyName("filiere")]
    public String? Sector { get; set; }

    [JsonPropertyName("noteQualite")]
    public String? QualityNotation { get; set; }

    [JsonPropertyName("capaciteLot")]
    public Double BatchCapacity { get; set; }

    [JsonPropertyName("totalPesee")]
    public Double TotalWeight { get; set; }

    /// <summary>
    /// Stored, not computed: nothing in this class keeps it equal to BatchCapacity minus
    /// TotalWeight.
    /// </summary>
    [JsonPropertyName("restePesee")]
    public Double RemainingWeight { get; set; }

    /// <summary>
    /// Each entry is one palette row of the sheet; null when the JSON omits palettes.
    /// </summary>
    [JsonPropertyName("palettes")]
    public IList<BatchEditionPaletteModel>? Palettes { get; set; }

    [JsonPropertyName("utilisateur")]
    public String? User { get; set; }

    [JsonPropertyName("cepage")]
    public String? GrapeVariety { get; set; }

    [JsonPropertyName("cru")]
    public String? Vineyard { get; set; }

    /// <summary>
    /// Kept as a string, so it is serialized exactly as set, with no DateTime formatting applied.
    /// </summary>
    [JsonPropertyName("dateCueillette")]
    public String? HarvestDate { get; set; }

    [JsonPropertyName("dateCreation")]
    public String? CreationDate { get; set; }

    [JsonPropertyName("origine")]
    public String? Origin { get; set; }

    [JsonPropertyName("destinataire")]
    public String? Recipient { get; set; }

}
