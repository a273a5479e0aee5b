/*
 * Identifies one plande row by five string parts and compares keys by value. String == is ordinal,
 * so "a" and "A" are different parts. The same five parts drive Equals, GetHashCode and
 * ToPredicate, so adding a part means changing all three together.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    public class RemovalRequestPk: IPrimaryKey<plande>, IEquatable<IPrimaryKey<plande>>, IEquatable<RemovalRequestPk>
    {
        public required string Third { get; set; }
        public required string Marc { get; set; }
        public required string Origin { get; set; }
        public required string Ranking { get; set; }
        public required string FractionType { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as RemovalRequestPk);
        }

        public bool Equals(RemovalRequestPk? other)
        {
            // The null check returns false before any property is read. Example: keys that match
            // in Third, Marc, Origin and Ranking but have FractionType "A" and "B" are unequal.
            return other != null &&
                   Third == other.Third &&
                   Marc == other.Marc &&
                   Origin == other.Origin &&
                   Ranking == other.Ranking &&
                   FractionType == other.FractionType;
        }

        public bool Equals(IPrimaryKey<plande>? other)
        {
            return Equals(other as RemovalRequestPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Third, Marc, Origin, Ranking, FractionType);
        }

        public Expression<Func<plande, bool>> ToPredicate()
        {
            // Marc is matched against NOMARC_PL and Ranking against CODAPP_AP, not against columns
            // named after the properties.
            return x => x.CODTIE_TI.Equals(Third) &&
                x.NOMARC_PL.Equals(Marc) &&
                x.CODORI_OG.Equals(Origin) &&
                x.CODAPP_AP.Equals(Ranking) &&
                x.CODTFR_FT.Equals(FractionType);
        }
    }
}
