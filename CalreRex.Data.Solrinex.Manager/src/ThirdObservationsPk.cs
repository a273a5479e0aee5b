/*
 * Identifies one gtierso observation row by the inherited Code plus a line Number, which are
 * matched against CODTIE_TI and LIGOBS_TI. Equals, GetHashCode and ToPredicate all use the same
 * parts.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager
{
    public class ThirdObservationsPk : AbstractCodePk<gtierso>, IEquatable<ThirdObservationsPk>
    {

        /// <summary>
        /// Number is declared required, so every object initializer must set it. As a uint it
        /// cannot be null or negative, unlike the string parts of the other key classes.
        /// </summary>
        public required uint Number { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as ThirdObservationsPk);
        }

        public bool Equals(ThirdObservationsPk other)
        {
            return other is not null &&
                   base.Equals((IPrimaryKey<gtierso>)other) &&
                   Code == other.Code &&
                   Number == other.Number;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Code, Number);
        }

        public override Expression<Func<gtierso, bool>> ToPredicate()
        {
            return x => x.CODTIE_TI.Equals(Code) && x.LIGOBS_TI.Equals(Number);
        }
    }
}
