/*
 * Filter body for inventory observations under a filter key; Actif is a plain bool, so an absent
 * value reads as false.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Inventory
{
    public class InventoryObservationFilter
    {
        [JsonPropertyName("actif")]
        public bool Actif { get; set; }
    }

    public class InventoryObservationFilterModel
    {
        [JsonPropertyName("filter")]
        public InventoryObservationFilter? filter { get; set; }
    }
}
