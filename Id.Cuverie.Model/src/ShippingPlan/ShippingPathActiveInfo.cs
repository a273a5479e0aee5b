/*
 * Carries an active event and the third party it concerns, and is nested under
 * ShippingPlanActiveInfo.TrajetActif.
 */
namespace Id.Cuverie.Model.ShippingPlan
{
    using System.Text.Json.Serialization;

    public class ShippingPathActiveInfo
    {
        [JsonPropertyName("activeEvent")]
        public string ActiveEvent { get; set; }

        [JsonPropertyName("codeTiers")]
        public string CodeTiers { get; set; }

        [JsonPropertyName("tiersName")]
        public string TiersName { get; set; }
    }
}
