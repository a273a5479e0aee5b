/*
 * Value key for a marc made of year, center and number. It is compared by its three parts with a
 * matching hash code and turned into a MarcPk.
 */
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Harvest.Marc
{
    /// <summary>
    /// Business key of a marc: year, center and marc number.
    /// </summary>
    public class MarcKey : BusinessKey<ppmarcs>, IEquatable<MarcKey>
    {
        public required string Year { get; set; }

        public required string Center { get; set; }

        public required string Number { get; set; }

        public override bool Equals(object obj)
        {
            return Equals(obj as MarcKey);
        }

        public bool Equals(MarcKey? other)
        {
            // Ordinal, case-sensitive comparison of all three parts; null or another type never
            // matches.
            return other != null && Year == other.Year && Center == other.Center && Number == other.Number;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Year, Center, Number);
        }

        public override IPrimaryKey<ppmarcs> ToPrimaryKey()
        {
            // Number becomes the MarcNumber of the primary key.
            return new MarcPk { Year = Year, Center = Center, MarcNumber = Number };
        }
    }
}
