/*
 * One criterion code paired with its value, both carried as strings.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class CriterionValue {

    [JsonPropertyName("critere")]
    public String CriterionCode { get; set; }

    [JsonPropertyName("valeur")]
    public String Value { get; set; }

}
