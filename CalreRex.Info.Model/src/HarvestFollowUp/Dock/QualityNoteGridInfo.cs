/*
 * Defines one quality grid entry: a note code with its labels, the criteria it uses, an active
 * flag, a sort order, and creation and modification traces.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class QualityNoteGridInfo {

    [JsonPropertyName("code")]
    public String? Code { get; set; }

    [JsonPropertyName("libelle")]
    public String? Label { get; set; }

    [JsonPropertyName("libelleReduit")]
    public String? ShortLabel { get; set; }

    /// <summary>
    /// Both the list and its items may be null; criteria are plain strings.
    /// </summary>
    [JsonPropertyName("criteres")]
    public IList<String?>? Criteria { get; set; }

    [JsonPropertyName("actif")]
    public Boolean ActiveData { get; set; }

    /// <summary>
    /// Int64, unlike the UInt32 Order of QualityNotationInfo, so copying between them needs a
    /// conversion.
    /// </summary>
    [JsonPropertyName("ordre")]
    public Int64 Order { get; set; }

    [JsonPropertyName("traceCreation")]
    public String? CreationTrace { get; set; }

    [JsonPropertyName("traceModification")]
    public String? ModificationTrace { get; set; }

}
