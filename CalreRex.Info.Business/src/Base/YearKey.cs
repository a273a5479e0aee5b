/*
 * Business key identifying a pannees entity by its Year string, with value equality and hashing on
 * Year alone, convertible to the matching YearPk primary key.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Base
{
    public class YearKey : BusinessKey<pannees>, IEquatable<YearKey>
    {
        public required string Year { get; set; }

        public override bool Equals(object obj)
        {
            // A null or non-YearKey argument becomes null, so it compares unequal.
            return Equals(obj as YearKey);
        }

        public bool Equals(YearKey? other)
        {
            return other != null &&
                   Year == other.Year;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Year);
        }

        public override IPrimaryKey<pannees> ToPrimaryKey()
        {
            // Year is the only value carried into the key.
            return new YearPk
            {
                Year = Year,
            };
        }
    }
}
