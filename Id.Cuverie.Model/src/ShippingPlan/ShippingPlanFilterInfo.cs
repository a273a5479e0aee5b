/*
 * Criteria for a shipping plan query: a date range, a citerne id, an id and a generic search on
 * strings.
 */
namespace Id.Cuverie.Model.ShippingPlan
{
    using System.Text.Json.Serialization;

    public class ShippingPlanFilterInfo
    {
        [JsonPropertyName("dateDebut")]
        public string DateDebut { get; set; }

        [JsonPropertyName("dateFin")]
        public string DateFin { get; set; }

        [JsonPropertyName("citerneId")]
        public string CiterneId { get; set; }

        [JsonPropertyName("id")]
        public string Id { get; set; }

        /// <summary>
        /// global:: starts name lookup at the root namespace, so the type resolves to
        /// Id.Common.Query whatever the enclosing namespaces contain.
        /// </summary>
        [JsonPropertyName("searchId")]
        public global::Id.Common.Query.GenericSearch<string> SearchId { get; set; }
    }
}
