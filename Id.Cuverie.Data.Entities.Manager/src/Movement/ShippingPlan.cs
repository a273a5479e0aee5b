/*
 * Shipping plan for one movement: start and end dates and hours kept as strings, the cistern,
 * driver and site, and its lines in mvtline.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;
using System.Collections.Generic;

public class ShippingPlan
{
    public string MovementNumber { get; set; }
    public string StartDate { get; set; }
    public string EndDate { get; set; }
    public string StartHour { get; set; }
    public string EndHour { get; set; }
    public string Cistern { get; set; }
    public string Driver { get; set; }
    public string Site { get; set; }

    public IList<ShippingPlanLine> mvtline { get; set; }
}
