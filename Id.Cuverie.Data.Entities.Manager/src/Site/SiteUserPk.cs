/*
 * Identifies one situti row by a site code and a user code, and compares keys by value. Equality
 * and hashing use the same pair. ToPredicate maps them to CODSIT_SE and CODUTI_UT.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Site
{
    public class SiteUserPk : IPrimaryKey<situti>, IEquatable<IPrimaryKey<situti>>, IEquatable<SiteUserPk>
    {
        public required string Site { get; set; }
        public required string User { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as SiteUserPk);
        }

        public bool Equals(SiteUserPk? other)
        {
            // A null other returns false. Both codes must match with ordinal string comparison.
            return other != null &&
                   Site == other.Site &&
                   User == other.User;
        }

        public bool Equals(IPrimaryKey<situti>? other)
        {
            return Equals(other as SiteUserPk);
        }

        public override int GetHashCode()
        {
            // Uses the same pair as Equals, so equal keys always share a hash.
            return HashCode.Combine(Site, User);
        }

        public Expression<Func<situti, bool>> ToPredicate()
        {
            return x => x.CODSIT_SE.Equals(Site) && x.CODUTI_UT.Equals(User);
        }
    }
}
