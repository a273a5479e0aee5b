using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.CapitalShare;

/// <summary>
/// Capital share state for one product and third, holding initial, real and planned amount,
/// quantity, benefit and surface figures.
/// </summary>
public class CapitalShareState
{
    public pprocso Product { get; set; }
    public string Third { get; set; }
    public CapitalShareType Type { get; set; }
    public decimal InitialAmount { get; set; }
    public CapitalShareQuantity RealAmount { get; set; }
    public CapitalShareQuantity PlannedAmount { get; set; }
    public decimal InitialQuantity { get; set; }
    public CapitalShareQuantity RealQuantity { get; set; }
    public CapitalShareQuantity PlannedQuantity { get; set; }
    public decimal InitialBenefit { get; set; }
    public CapitalShareQuantity RealBenefit { get; set; }
    public CapitalShareQuantity PlannedBenefit { get; set; }
    public decimal InitialSurface { get; set; }
    public CapitalShareQuantity RealSurface { get; set; }
    public CapitalShareQuantity PlannedSurface { get; set; }
    /// <summary>
    /// Identifiers of the movements that were gathered into this state.
    /// </summary>
    public IList<string> IdtsMovements { get; set; }
}
