/*
 * Pairs an input and an output decimal, used for CapitalShareState's real and planned figures.
 */
namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class CapitalShareQuantity
{

    public decimal Input { get; set; }
    public decimal Output { get; set; }

}
