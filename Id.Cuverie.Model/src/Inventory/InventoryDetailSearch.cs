/*
 * Filter bodies for searching inventory lines: each criterion is nullable so it can be left unset,
 * and the model wraps them under a filter key.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Inventory
{
    public class InventoryDetailFilter
    {
        [JsonPropertyName("numero")]
        public string? NumeroInventaire { get; set; }

        [JsonPropertyName("codeLieu")]
        public string? CodeLieu { get; set; }

        [JsonPropertyName("codeCuve")]
        public string? CodeCuve { get; set; }

        [JsonPropertyName("valide")]
        public bool? Valide { get; set; }
    }

    public class InventoryDetailFilterModel
    {
        [JsonPropertyName("filter")]
        public InventoryDetailFilter? filter { get; set; }
    }
}
