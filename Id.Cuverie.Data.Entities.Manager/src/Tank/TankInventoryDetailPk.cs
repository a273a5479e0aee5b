/*
 * Identifies one inventd row by inventory type, inventory code and tank, and compares keys by
 * value. Its Type and Code are the two parts of TankInventoryHeaderPk and use the same columns.
 * Tank adds CODCUV_CU.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    public class TankInventoryDetailPk : IPrimaryKey<inventd>, IEquatable<IPrimaryKey<inventd>>, IEquatable<TankInventoryDetailPk>
    {
        public required string Type { get; set; } = null!;
        public required string Code { get; set; } = null!;
        public required string Tank { get; set; } = null!;

        public override bool Equals(object? obj)
        {
            return Equals(obj as TankInventoryDetailPk);
        }

        public bool Equals(TankInventoryDetailPk? other)
        {
            // A null other returns false. Keys that share Type and Code but name different tanks
            // are unequal.
            return other != null &&
                   Type == other.Type &&
                   Code == other.Code &&
                   Tank == other.Tank;
        }

        public bool Equals(IPrimaryKey<inventd>? other)
        {
            return Equals(other as TankInventoryDetailPk);
        }

        public override int GetHashCode()
        {
            // Hashes the same three parts that Equals compares, so equal keys always share a hash.
            return HashCode.Combine(Type, Code, Tank);
        }

        public Expression<Func<inventd, bool>> ToPredicate()
        {
            // The values are read through this when the query runs.
            return x => x.TYPINV_IV.Equals(Type) && x.CODINV_IV.Equals(Code) && x.CODCUV_CU.Equals(Tank);
        }
    }
}
