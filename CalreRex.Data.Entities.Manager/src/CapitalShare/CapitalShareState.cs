/*
 * Holds capital share state for one product, third, company and share type. For each of amount,
 * quantity, benefit and surface, it keeps an initial decimal plus real and planned input/output
 * pairs. It also keeps a list of movement identifiers. Initializers make every pair object and the
 * list non-null on construction.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class CapitalShareState
{
    public pprocso Product { get; set; }
    public string Third { get; set; }
    public CapitalShareType Type { get; set; }
    public decimal InitialAmount { get; set; }
    public CapitalShareQuantity RealAmount { get; set; } = new();
    public CapitalShareQuantity PlannedAmount { get; set; } = new();
    public decimal InitialQuantity { get; set; }
    public CapitalShareQuantity RealQuantity { get; set; } = new();
    public CapitalShareQuantity PlannedQuantity { get; set; } = new();
    public decimal InitialBenefit { get; set; }
    public CapitalShareQuantity RealBenefit { get; set; } = new();
    public CapitalShareQuantity PlannedBenefit { get; set; } = new();
    public decimal InitialSurface { get; set; }
    public CapitalShareQuantity RealSurface { get; set; } = new();
    public CapitalShareQuantity PlannedSurface { get; set; } = new();
    public IList<string> IdtsMovements { get; set; } = [];
    public string Company { get; set; }
}
