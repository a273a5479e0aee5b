/*
 * Identifies one ydegres row by tank, product, year and period strings, and compares keys by
 * value. Equality, hashing and ToPredicate all use the same four parts. Year is matched on
 * ANNEEC_XX and Period on PERIOD_XX.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Tasting
{
    public class TastingReservationPk : IPrimaryKey<ydegres>, IEquatable<IPrimaryKey<ydegres>>, IEquatable<TastingReservationPk>
    {
        public required string Tank { get; set; } = null!;
        public required string Product { get; set; } = null!;
        public required string Year { get; set; } = null!;
        public required string Period { get; set; } = null!;

        public override bool Equals(object? obj)
        {
            return Equals(obj as TastingReservationPk);
        }

        public bool Equals(TastingReservationPk? other)
        {
            // A null other returns false. Example: keys that are the same except for Period "1"
            // and "2" are unequal.
            return other != null &&
                   Tank == other.Tank &&
                   Product == other.Product &&
                   Year == other.Year &&
                   Period == other.Period;
        }

        public bool Equals(IPrimaryKey<ydegres> other)
        {
            return Equals(other as TastingReservationPk);
        }

        public override int GetHashCode()
        {
            // Hashes the same four parts that Equals compares, so equal keys always share a hash.
            return HashCode.Combine(Tank, Product, Year, Period);
        }

        public Expression<Func<ydegres, bool>> ToPredicate()
        {
            // The values are read through this when the query runs.
            return x => x.CODCUV_CU == Tank && x.CODPRO_PR == Product && x.ANNEEC_XX == Year && x.PERIOD_XX == Period;
        }
    }
}
