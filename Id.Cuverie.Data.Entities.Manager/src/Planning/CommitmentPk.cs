/*
 * Identifies one engag row by six string parts and compares keys by value. Equals and GetHashCode
 * both use all six parts, so equal keys always hash alike. ToPredicate turns the same parts into a
 * filter on the matching engag columns.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    public class CommitmentPk: IPrimaryKey<engag>, IEquatable<IPrimaryKey<engag>>, IEquatable<CommitmentPk>
    {
        /// <summary>
        /// Every part can be set after construction. Changing one while the key sits in a hash set
        /// or dictionary changes its hash, and the entry can no longer be found.
        /// </summary>
        public required string Third { get; set; }
        public required string Origin { get; set; }
        public required string RankingFamily { get; set; }
        public required string Vineyard { get; set; }
        public required string Grape { get; set; }
        public required string Claim { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as CommitmentPk);
        }

        public bool Equals(CommitmentPk? other)
        {
            return other != null &&
                   Third == other.Third &&
                   Origin == other.Origin &&
                   RankingFamily == other.RankingFamily &&
                   Vineyard == other.Vineyard &&
                   Grape == other.Grape &&
                   Claim == other.Claim;
        }

        /// <summary>
        /// A null argument or a key of another class becomes null through the cast, so the result
        /// is false.
        /// </summary>
        public bool Equals(IPrimaryKey<engag>? other)
        {
            return Equals(other as CommitmentPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Third, Origin, RankingFamily, Vineyard, Grape, Claim);
        }

        public Expression<Func<engag, bool>> ToPredicate()
        {
            // The lambda reads the properties through this, so the filter uses their values when
            // the query runs, not when this method is called.
            return x => x.CODTIE_TI.Equals(Third) &&
                x.CODORI_OG.Equals(Origin) &&
                x.FAMAPP_AP.Equals(RankingFamily) &&
                x.CODCRU_CR.Equals(Vineyard) &&
                x.CODCEP_CE.Equals(Grape) &&
                x.CODREV_RV.Equals(Claim);
        }
    }
}
