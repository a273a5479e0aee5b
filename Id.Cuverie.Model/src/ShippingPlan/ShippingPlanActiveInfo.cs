/*
 * Pairs a shipping plan code with its active path. TrajetActif is null when the JSON omits it.
 */
namespace Id.Cuverie.Model.ShippingPlan
{
    using System.Text.Json.Serialization;

    public class ShippingPlanActiveInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("trajetActif")]
        public ShippingPathActiveInfo TrajetActif { get; set; }
    }
}
