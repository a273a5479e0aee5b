/*
 * Two-string key for tiecitint rows that pairs a cistern code with a third code. Equality compares
 * both ordinally, and the hash combines both so equal keys hash alike. ToPredicate filters
 * CODCIT_CI and CODTIE_TI.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    public class CisternThirdForbiddenPk : IPrimaryKey<tiecitint>, IEquatable<CisternThirdForbiddenPk>
    {
        #region Properties

        /// <summary>
        /// Cistern code
        /// </summary>
        public required string Cistern { get; set; }

        /// <summary>
        /// Third code
        /// </summary>
        public required string Third { get; set; }

        #endregion

        #region Methods

        public override bool Equals(object? obj)
        {
            return Equals(obj as CisternThirdForbiddenPk);
        }

        public bool Equals(CisternThirdForbiddenPk? other)
        {
            // A null other gives false. Both codes must match exactly, including case.
            return other != null &&
                   Cistern == other.Cistern &&
                   Third == other.Third;
        }

        public bool Equals(IPrimaryKey<tiecitint>? other)
        {
            // Lets a key held as IPrimaryKey<tiecitint> compare by value. Other implementations
            // compare unequal.
            return Equals(other as CisternThirdForbiddenPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Cistern, Third);
        }

        public Expression<Func<tiecitint, bool>> ToPredicate()
        {
            // Both clauses must hold, so the filter finds only the row for this exact cistern and
            // third pair.
            return x => x.CODCIT_CI.Equals(Cistern) &&
                        x.CODTIE_TI.Equals(Third);
        }

        #endregion
    }
}
