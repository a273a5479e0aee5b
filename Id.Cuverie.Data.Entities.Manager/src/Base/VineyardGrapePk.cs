/*
 * Two-string key for crucep rows that links a grape variety to a vineyard. Equality and the hash
 * use both properties. ToPredicate matches Vineyard against CODCRU_CR and GrapeVariety against
 * CODCEP_CE.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class VineyardGrapePk : IPrimaryKey<crucep>, IEquatable<VineyardGrapePk>
    {
        #region Properties

        /// <summary>
        /// Required, so every object initializer that creates the key must set both properties.
        /// </summary>
        public required string GrapeVariety { get; set; }
        public required string Vineyard { get; set; }

        #endregion

        #region Methods

        public override bool Equals(object? obj)
        {
            return Equals(obj as VineyardGrapePk);
        }

        public bool Equals(VineyardGrapePk? other)
        {
            // A null other gives false. Both strings must match ordinally and with the same case.
            return other != null &&
                   GrapeVariety == other.GrapeVariety &&
                   Vineyard == other.Vineyard;
        }

        public bool Equals(IPrimaryKey<crucep>? other)
        {
            // Lets a key held as IPrimaryKey<crucep> compare by value. Other key types compare
            // unequal.
            return Equals(other as VineyardGrapePk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(GrapeVariety, Vineyard);
        }

        public Expression<Func<crucep, bool>> ToPredicate()
        {
            // The clause order differs from the property order, but both clauses must hold, so the
            // order does not change which rows match.
            return x => x.CODCRU_CR.Equals(Vineyard) &&
                        x.CODCEP_CE.Equals(GrapeVariety);
        }

        #endregion
    }
}
