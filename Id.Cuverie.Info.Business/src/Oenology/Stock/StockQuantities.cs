/*
 * Holds the four totals computed by StockHelper. Setters are internal, so only this assembly fills
 * them.
 */
namespace Id.Cuverie.Info.Business.Oenology.Stock;

public class StockQuantities
{
    public decimal Input { get; internal set; }
    public decimal Output { get; internal set; }
    public decimal Available { get; internal set; }
    public decimal InStock { get; internal set; }
}
