/*
 * Four-part key for mobcit rows, made of the driver, shipping plan, third and event codes.
 * Equality needs all four to match ordinally, and the hash combines the same four so equal keys
 * fall in the same bucket. ToPredicate maps the fields onto CODCHA_CF, NUMMVT_MV, CODTIE_TI and
 * CODEVE_EV as one translatable filter.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    public class CisternActivityPk : IPrimaryKey<mobcit>, IEquatable<CisternActivityPk>
    {
        #region Properties

        /// <summary>
        /// Driver code
        /// </summary>
        public required string Driver { get; set; }

        /// <summary>
        /// Shipping plan code
        /// </summary>
        public required string ShippingPlan { get; set; }

        /// <summary>
        /// Third code
        /// </summary>
        public required string Third { get; set; }

        /// <summary>
        /// Event code
        /// </summary>
        public required string Event { get; set; }

        #endregion

        #region Methods

        public override bool Equals(object? obj)
        {
            return Equals(obj as CisternActivityPk);
        }

        public bool Equals(CisternActivityPk? other)
        {
            // A null other gives false. A difference in any one of the four fields makes the keys
            // unequal.
            return other != null &&
                   Driver == other.Driver &&
                   ShippingPlan == other.ShippingPlan &&
                   Third == other.Third &&
                   Event == other.Event;
        }

        public bool Equals(IPrimaryKey<mobcit>? other)
        {
            // Value comparison through the key interface. A different key type casts to null and
            // compares unequal.
            return Equals(other as CisternActivityPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Driver, ShippingPlan, Third, Event);
        }

        public Expression<Func<mobcit, bool>> ToPredicate()
        {
            // ShippingPlan is compared with NUMMVT_MV. The lambda reads the properties when
            // evaluated, so editing the key afterwards changes the filter.
            return x => x.CODCHA_CF.Equals(Driver) &&
                        x.NUMMVT_MV.Equals(ShippingPlan) &&
                        x.CODTIE_TI.Equals(Third) &&
                        x.CODEVE_EV.Equals(Event);
        }

        #endregion
    }
}
