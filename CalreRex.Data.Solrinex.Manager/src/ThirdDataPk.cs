/*
 * Identifies one gtiersd row by the inherited Code plus a DataCode, which are matched against
 * CODTIE_TI and CODDON_DP. Equality and hashing use the same three parts: the base key, Code and
 * DataCode.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager
{
    public class ThirdDataPk : AbstractCodePk<gtiersd>, IEquatable<ThirdDataPk>
    {
        /// <summary>
        /// DataCode is nullable and settable, so a key may be created before it is filled in.
        /// Equals treats two null DataCodes as equal, because string == returns true when both
        /// sides are null.
        /// </summary>
        public string? DataCode { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as ThirdDataPk);
        }

        public bool Equals(ThirdDataPk other)
        {
            return other is not null &&
                   base.Equals((IPrimaryKey<gtiersd>)other) &&
                   Code == other.Code &&
                   DataCode == other.DataCode;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Code, DataCode);
        }

        public override Expression<Func<gtiersd, bool>> ToPredicate()
        {
            return x => x.CODTIE_TI.Equals(Code) && x.CODDON_DP.Equals(DataCode);
        }
    }
}
