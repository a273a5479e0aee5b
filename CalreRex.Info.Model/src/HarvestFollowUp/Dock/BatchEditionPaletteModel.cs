/*
 * One palette row of a batch sheet: grape variety, vineyard, displayed weight, rot and oidium
 * readings, crate and origin, all as strings.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class BatchEditionPaletteModel {

    [JsonPropertyName("palette")]
    public String? Palette { get; set; }

    [JsonPropertyName("cepage")]
    public String? GrapeVariety { get; set; }

    [JsonPropertyName("cru")]
    public String? Vineyard { get; set; }

    /// <summary>
    /// Numeric weight kept for computation; JsonIgnore keeps it out of the JSON, where
    /// DisplayedWeight is written under poids instead.
    /// </summary>
    [JsonIgnore]
    public Double Weight { get; set; }

    /// <summary>
    /// Nothing here derives it from Weight, so whoever fills the row must set both.
    /// </summary>
    [JsonPropertyName("poids")]
    public String? DisplayedWeight { get; set; }

    [JsonPropertyName("pourritureGrise")]
    public String? GreyRot { get; set; }

    [JsonPropertyName("pourritureAcide")]
    public String? AcidRot { get; set; }

    [JsonPropertyName("oidium")]
    public String? Oidium { get; set; }

    [JsonPropertyName("caisse")]
    public String? Crate { get; set; }

    [JsonPropertyName("origine")]
    public String? Origin { get; set; }

}
