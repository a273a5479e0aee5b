/*
 * Envelope that places a ShippingPlanFilterInfo under the single JSON key "filter".
 */
namespace Id.Cuverie.Model.ShippingPlan
{
    using System.Text.Json.Serialization;

    public class ShippingPlanFilterModel
    {
        [JsonPropertyName("filter")]
        public ShippingPlanFilterInfo filter { get; set; }
    }
}
