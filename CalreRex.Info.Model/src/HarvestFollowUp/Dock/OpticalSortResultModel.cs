/*
 * Request carrying optical sort results: the user, the portal and screen identifiers, and a list
 * of criterion code and value pairs.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class OpticalSortResultModel {

    [JsonPropertyName("utilisateur")]
    public String User { get; set; }

    [JsonPropertyName("idPortique")]
    public String PortalId { get; set; }

    [JsonPropertyName("idEcran")]
    public String ScreendId { get; set; }

    [JsonPropertyName("criteres")]
    public IList<CriterionValue> Criteria { get; set; }

}
