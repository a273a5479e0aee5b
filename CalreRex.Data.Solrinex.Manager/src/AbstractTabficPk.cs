/*
 * Identifies one gtabfic row by the inherited Code together with a kind that each subclass fixes
 * through the constructor. Equality, hashing and the query filter all use both parts, so two keys
 * with the same Code but different kinds are never equal.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager
{
    public abstract class AbstractTabficPk : AbstractCodePk<gtabfic>, IEquatable<AbstractTabficPk>
    {
        /// <summary>
        /// Assigned only in the constructor, this value is compared against CODTAB_GT when
        /// filtering rows.
        /// </summary>
        private string kind;

        protected AbstractTabficPk(string kind)
        {
            this.kind = kind;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AbstractTabficPk);
        }

        public bool Equals(AbstractTabficPk other)
        {
            return other is not null &&
                   base.Equals((IPrimaryKey<gtabfic>)other) &&
                   Code == other.Code &&
                   kind == other.kind;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Code, kind);
        }

        public override Expression<Func<gtabfic, bool>> ToPredicate()
        {
            return x => x.CODDON_GT.Equals(Code) && x.CODTAB_GT.Equals(kind);
        }
    }
}
