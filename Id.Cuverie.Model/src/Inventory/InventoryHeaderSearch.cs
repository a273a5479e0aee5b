/*
 * Filter body for searching inventory headers, wrapped under a filter key; type and status are
 * plain strings here rather than the header's enums, so any text passes through.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Inventory
{
    public class InventoryHeaderFilter
    {
        [JsonPropertyName("type")]
        public string? Type { get; set; }

        [JsonPropertyName("statut")]
        public string? Statut { get; set; }
    }

    public class InventoryHeaderFilterModel
    {
        [JsonPropertyName("filter")]
        public InventoryHeaderFilter? filter { get; set; }
    }
}
