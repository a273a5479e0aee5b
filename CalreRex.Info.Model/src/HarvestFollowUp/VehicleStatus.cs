/*
 * Availability status of one vehicle in a center; vehicle and center are optional strings.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class VehicleStatus {

    [JsonPropertyName("vehicule")]
    public String? Vehicle { get; set; }

    [JsonPropertyName("statut")]
    public VehicleAvailabilityStatus Status { get; set; }

    [JsonPropertyName("centre")]
    public String? Center { get; set; }

}
