/*
 * Pairs an mvtlcc tank link row with a produit row.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using Id.Cuverie.Data.Entities.Model;

public class MovementTankLink
{
    public mvtlcc TankLink { get; set; }
    public produit Product { get; set; }
}
