/*
 * Groups an activity, the remaining travel time and the next ShippingPathInfo place. It has no
 * JSON attributes.
 */
namespace Id.Cuverie.Model.Cistern
{
    public class CisternNotifyInfo
    {
        public CisternActivityInfo CisternActivity { get; set; }

        public double RemainingTravelTime { get; set; }

        public Id.Cuverie.Model.ShippingPlan.ShippingPathInfo NextPlace { get; set; }
    }
}
