/*
 * Groups an mvtope operation with lists of composition, sample, line, preassignment, tirage,
 * supply and product-adding rows, plus tank links.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using System.Collections.Generic;

using Id.Cuverie.Data.Entities.Model;

public class MovementOperationData
{
    public mvtope Operation { get; set; }
    public IList<mvtcom> Composition { get; set; }
    public IList<mvtana> Samples { get; set; }
    public IList<mvtlig> Lines { get; set; }
    public IList<mvtaff> Preassignments { get; set; }
    public IList<mvttir> Tirage { get; set; }
    public IList<mvtfrt> Supplies { get; set; }
    public IList<mvtpoa> OenologicalProductAddings { get; set; }
    /// <summary>
    /// Each tank link carries a produit row alongside its mvtlcc row.
    /// </summary>
    public IList<MovementTankLink> TankLinks { get; set; }
}
