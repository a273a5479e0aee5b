/*
 * Identifies one gtiersc row by the inherited Code plus a contact Number, which are matched
 * against CODTIE_TI and NUMCNT_TI. Equals and GetHashCode both use the base key, Code and Number.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager
{
    public class ThirdContactPk : AbstractCodePk<gtiersc>, IEquatable<ThirdContactPk>
    {
        public string? Number { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as ThirdContactPk);
        }

        public bool Equals(ThirdContactPk other)
        {
            return other is not null &&
                   base.Equals((IPrimaryKey<gtiersc>)other) &&
                   Code == other.Code &&
                   Number == other.Number;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Code, Number);
        }

        public override Expression<Func<gtiersc, bool>> ToPredicate()
        {
            // This is built as an expression tree rather than a delegate, so a LINQ provider can
            // translate it into a query.
            return x => x.CODTIE_TI.Equals(Code) && x.NUMCNT_TI.Equals(Number);
        }
    }
}
