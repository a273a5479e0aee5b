/*
 * Names a travel endpoint by entity type and code. This enum has only Site and Tiers, unlike the
 * nested one in CisternTrackingTravelModel.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public enum TravelEntityType
{
    [Description("SIT")]
    Site,

    [Description("TIE")]
    Tiers
}

public class TravelPointInfo
{
    [JsonPropertyName("type")]
    public TravelEntityType Type { get; set; }

    [JsonPropertyName("code")]
    public string EntityCode { get; set; }
}
