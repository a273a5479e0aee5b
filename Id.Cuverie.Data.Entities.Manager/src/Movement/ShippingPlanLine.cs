/*
 * One line of a ShippingPlan. It holds the arrival date and hour, travel and loading times,
 * ThirdCode and ThirdName, two address lines, and both a postal code and town and a delivery
 * postal code and town, all as strings.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

public class ShippingPlanLine
{
    public string MovementNumber { get; set; }
    public string ArrivalHour { get; set; }
    public string ArrivalDate { get; set; }
    public string TravelTime { get; set; }
    public string ThirdCode { get; set; }
    public string ThirdName { get; set; }
    public string LoadingTime { get; set; }
    public string PostalCode { get; set; }
    public string Town { get; set; }
    public string DeliveryPostalCode { get; set; }
    public string DeliveryTown { get; set; }
    public string Adress1 { get; set; }
    public string Adress2 { get; set; }
}
