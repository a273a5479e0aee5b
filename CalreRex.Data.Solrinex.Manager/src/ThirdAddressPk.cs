/*
 * Identifies one gtiersa row by the inherited Code plus an address Number, which are matched
 * against CODTIE_TI and NUMADR_TI. GetHashCode combines the same parts that Equals compares.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager
{
    public class ThirdAddressPk : AbstractCodePk<gtiersa>, IEquatable<ThirdAddressPk>
    {
        public string? Number { get; set; }

        public override bool Equals(object obj)
        {
            // An object of any other type becomes null through the cast and so compares unequal.
            return Equals(obj as ThirdAddressPk);
        }

        public bool Equals(ThirdAddressPk other)
        {
            return other is not null &&
                   base.Equals((IPrimaryKey<gtiersa>)other) &&
                   Code == other.Code &&
                   Number == other.Number;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Code, Number);
        }

        public override Expression<Func<gtiersa, bool>> ToPredicate()
        {
            return x => x.CODTIE_TI.Equals(Code) && x.NUMADR_TI.Equals(Number);
        }
    }
}
