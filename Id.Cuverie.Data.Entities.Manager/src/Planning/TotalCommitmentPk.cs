/*
 * Identifies one engtot row by the same six parts, mapped to the same column names, as
 * CommitmentPk uses for engag. Keys are compared by value. Equality and hashing cover all six
 * parts, so two keys that differ only in Claim are unequal.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    public class TotalCommitmentPk: IPrimaryKey<engtot>, IEquatable<IPrimaryKey<engtot>>, IEquatable<TotalCommitmentPk>
    {
        public required string Third { get; set; }
        public required string Origin { get; set; }
        public required string RankingFamily { get; set; }
        public required string Vineyard { get; set; }
        public required string Grape { get; set; }
        public required string Claim { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as TotalCommitmentPk);
        }

        public bool Equals(TotalCommitmentPk? other)
        {
            // Parts are compared in declaration order, and && stops at the first mismatch. Other
            // is checked for null first, so a null argument returns false.
            return other != null &&
                   Third == other.Third &&
                   Origin == other.Origin &&
                   RankingFamily == other.RankingFamily &&
                   Vineyard == other.Vineyard &&
                   Grape == other.Grape &&
                   Claim == other.Claim;
        }

        public bool Equals(IPrimaryKey<engtot>? other)
        {
            return Equals(other as TotalCommitmentPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Third, Origin, RankingFamily, Vineyard, Grape, Claim);
        }

        public Expression<Func<engtot, bool>> ToPredicate()
        {
            // The properties are read through this when the expression is translated or run, so
            // changes made before the query executes still apply.
            return x => x.CODTIE_TI.Equals(Third) &&
                x.CODORI_OG.Equals(Origin) &&
                x.FAMAPP_AP.Equals(RankingFamily) &&
                x.CODCRU_CR.Equals(Vineyard) &&
                x.CODCEP_CE.Equals(Grape) &&
                x.CODREV_RV.Equals(Claim);
        }
    }
}
