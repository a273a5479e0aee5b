/*
 * Weighing header for palettes: crate and palette counts with their types, gross and net weights,
 * and a flag to leave the weighing out.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteWeighingHeaderInfo {

    /// <summary>
    /// UInt16 counts range from 0 to 65535.
    /// </summary>
    [JsonPropertyName("nombreCaisses")]
    public UInt16 CratesCount { get; set; }

    [JsonPropertyName("typeCaisses")]
    public String? CrateType { get; set; }

    [JsonPropertyName("nombrePalettes")]
    public UInt16 PalettesCount { get; set; }

    [JsonPropertyName("typePalettes")]
    public String? PaletteType { get; set; }

    /// <summary>
    /// Gross and net weights are set independently; nothing here computes one from the other.
    /// </summary>
    [JsonPropertyName("poidsBrut")]
    public Decimal GrossWeight { get; set; }

    [JsonPropertyName("poidsNet")]
    public Decimal NetWeight { get; set; }

    [JsonPropertyName("ignorerPesee")]
    public Boolean IgnoreInWeighing { get; set; }

}
