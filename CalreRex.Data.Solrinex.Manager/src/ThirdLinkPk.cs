/*
 * Identifies one gtiersl link row by the inherited Code plus a Type and a Company, each matched
 * against its own column. Equals requires all parts to agree, and GetHashCode combines the same
 * parts. Because the properties are settable, changing one after the key is placed in a hash set
 * changes its hash.
 */
using System;
using System.Linq.Expressions;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager
{
    public class ThirdLinkPk : AbstractCodePk<gtiersl>, IEquatable<ThirdLinkPk>
    {
        public string? Type { get; set; }

        public string? Company { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as ThirdLinkPk);
        }

        public bool Equals(ThirdLinkPk other)
        {
            return other is not null &&
                   base.Equals((IPrimaryKey<gtiersl>)other) &&
                   Code == other.Code &&
                   Type == other.Type &&
                   Company == other.Company;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Code, Type, Company);
        }

        public override Expression<Func<gtiersl, bool>> ToPredicate()
        {
            // All three conditions must hold, so a row with a matching Code but a different Type
            // or Company is excluded.
            return x => x.CODTIE_TI.Equals(Code)
                        && x.TYPTIE_TL.Equals(Type)
                        && x.SOCIET_TL.Equals(Company);
        }
    }
}
