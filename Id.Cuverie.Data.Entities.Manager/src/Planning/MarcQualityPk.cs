/*
 * Identifies one critrm row by year, third and marc strings, and compares keys by value. The
 * object and interface overloads of Equals cast with as and hand over to the typed Equals. A null
 * argument or a key of another class therefore gives false.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    public class MarcQualityPk: IPrimaryKey<critrm>, IEquatable<IPrimaryKey<critrm>>, IEquatable<MarcQualityPk>
    {
        public required string Year { get; set; }
        public required string Third { get; set; }
        public required string Marc { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as MarcQualityPk);
        }

        public bool Equals(MarcQualityPk? other)
        {
            return other != null &&
                   Year == other.Year &&
                   Third == other.Third &&
                   Marc == other.Marc;
        }

        public bool Equals(IPrimaryKey<critrm>? other)
        {
            return Equals(other as MarcQualityPk);
        }

        public override int GetHashCode()
        {
            // Hashes the same three parts that Equals compares, so two keys that are equal always
            // produce the same hash.
            return HashCode.Combine(Year, Third, Marc);
        }

        public Expression<Func<critrm, bool>> ToPredicate()
        {
            return x => x.ANNEEV_PL.Equals(Year) &&
                x.CODTIE_TI.Equals(Third) &&
                x.NOMARC_MC.Equals(Marc);
        }
    }
}
