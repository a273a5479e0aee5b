/*
 * One quality notation: a code, its labels, an active flag and a display order, with creation and
 * modification traces.
 */
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class QualityNotationInfo {

    [JsonPropertyName("code")]
    public String? Code { get; set; }

    [JsonPropertyName("libelle")]
    public String? Label { get; set; }

    [JsonPropertyName("libelleReduit")]
    public String? ShortLabel { get; set; }

    [JsonPropertyName("actif")]
    public Boolean ActiveData { get; set; }

    /// <summary>
    /// UInt32, so the order cannot be negative.
    /// </summary>
    [JsonPropertyName("ordre")]
    public UInt32 Order { get; set; }

    /// <summary>
    /// Both trace fields carry JsonReadOnly from Id.Common.Serialization in addition to their JSON
    /// names.
    /// </summary>
    [JsonPropertyName("traceCreation"), JsonReadOnly]
    public String? CreationTrace { get; set; }

    [JsonPropertyName("traceModification"), JsonReadOnly]
    public String? ModificationTrace { get; set; }

}
