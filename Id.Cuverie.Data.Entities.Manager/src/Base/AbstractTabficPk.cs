/*
 * Base for tabled keys that pair the inherited Code with a fixed kind string supplied by each
 * subclass constructor. Equality, hashing and the predicate all include the kind, so equal codes
 * of different kinds never match.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public abstract class AbstractTabficPk : AbstractCodePk<tabled>, IEquatable<AbstractTabficPk>
    {
        /// <summary>
        /// Set once by the subclass constructor and never changed afterwards.
        /// </summary>
        private string kind;

        protected AbstractTabficPk(string kind)
        {
            this.kind = kind;
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as AbstractTabficPk);
        }

        public bool Equals(AbstractTabficPk? other)
        {
            // Equality also requires the base comparison to succeed, on top of equal Code and
            // kind.
            return other != null && base.Equals(other) &&
                base.Code == other.Code &&
                this.kind == other.kind;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), base.Code, kind);
        }
        public override Expression<Func<tabled, bool>> ToPredicate()
        {
            // Code filters CODTAB_TA and kind filters CODTAB_TB.
            return x => x.CODTAB_TA.Equals(this.Code) && x.CODTAB_TB.Equals(this.kind);
        }
    }
}
