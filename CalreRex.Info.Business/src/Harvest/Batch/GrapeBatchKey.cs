/*
 * Value key for a grape batch made of year, center and number. It is built from a GrapeBatchInfo
 * or a GrapeBatchIdentifier, compared by its three parts with a matching hash code, and turned
 * into a GrapeBatchPk for data access.
 */
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.HarvestFollowUp;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Harvest.Batch
{
    /// <summary>
    /// Business key of a grape batch: year, center and number.
    /// </summary>
    public class GrapeBatchKey : BusinessKey<pbplots>, IEquatable<GrapeBatchKey>
    {
        public required string Year { get; set; }

        public required string Center { get; set; }

        public required string Number { get; set; }

        public static GrapeBatchKey FromInfo(GrapeBatchInfo info) =>
            new() { Year = info.Year, Center = info.Center, Number = info.Number };

        public static GrapeBatchKey FromGrapeBatchIdentifier(GrapeBatchIdentifier identifier) =>
            new() { Year = identifier.Year, Center = identifier.Center, Number = identifier.Number };

        public override bool Equals(object obj)
        {
            // Any object that is not a GrapeBatchKey, including null, compares unequal.
            return Equals(obj as GrapeBatchKey);
        }

        public bool Equals(GrapeBatchKey? other)
        {
            // String equality is ordinal and case-sensitive, so "A1" and "a1" are different keys.
            return other != null && Year == other.Year && Center == other.Center && Number == other.Number;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Year, Center, Number);
        }

        public override IPrimaryKey<pbplots> ToPrimaryKey()
        {
            // Number becomes the BatchNumber of the primary key.
            return new GrapeBatchPk { Year = Year, Center = Center, BatchNumber = Number };
        }
    }
}
