/*
 * Holds a delivery row with its optional article and optional unit label.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Deliveries;

public class Delivery
{
    public papport Papport { get; set; }
    
    public particl? Article { get; set; }
        
    public string? LibUnite { get; set; }
}
