/*
 * Plain data describing one operation (code, direction, tank, product, instant) that is checked
 * against a tank's winemaking stage.
 */
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Business.WineTank;

public class OperationDefinition
{
    public string? Operation { get; set; }
    public OriginDestination Direction { get; set; }
    public string? WineTank { get; set; }
    public string? Product { get; set; }
    public DateTime? Instant { get; set; }
}
