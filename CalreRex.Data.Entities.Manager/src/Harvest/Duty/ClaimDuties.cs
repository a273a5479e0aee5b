/*
 * Plain data holders for one claim duty, with no logic of their own. ClaimDuties carries two
 * product codes, each with its own claimed flag and blocking flag, and two kilo breakdowns of the
 * nested Quantity shape. It also links to an ImmutableDutyData and an ImmutableSurfaceData
 * instance. Every member is a settable auto-property without an initializer, so the
 * reference-typed ones stay null until a caller fills them.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Duty
{
    public class ClaimDuties
    {
        public string WeighedProductCode { get; set; }

        public bool IsWeighedProductClaimed { get; set; }

        public bool WeighedProductBlocking { get; set; }

        public string ClaimedProductCode { get; set; }

        public bool IsClaimedProductClaimed { get; set; }

        public bool ClaimedProductBlocking { get; set; }

        public string Ranking { get; set; }

        /// <summary>
        /// One shape for four kilo figures, used for both Quantities and SharedPartQuantities; no
        /// relation between the figures is computed or enforced here.
        /// </summary>
        public class Quantity
        {
            public decimal KiloDuty { get; set; }

            public decimal KiloDelivered { get; set; }

            public decimal KiloClaimed { get; set; }

            public decimal KiloRest { get; set; }
        }
            
        public Quantity Quantities { get; set; }

        /// <summary>
        /// Kept apart from Quantities so the shared part reports its own kilo figures; null unless
        /// assigned.
        /// </summary>
        public Quantity SharedPartQuantities { get; set; }
            
        public string Harvester { get; set; }
            
        public string SharingMode { get; set; }
            
        public string SharedThird { get; set; }
            
        public string Vintage { get; set; }
            
        public string GrapeVariety { get; set; }
            
        public string SurfaceIdentifier { get; set; }

        public uint DutyNumber { get; set; }

        public string Receipt { get; set; }

        public string DurableUniversity { get; set; }

        public ImmutableDutyData Duties { get; set; }

        public ImmutableSurfaceData Surface { get; set; }
    }

    /// <summary>
    /// The duty figures of one numbered column set of a claim duty.
    /// </summary>
    public class ImmutableDutyData
    {
        public decimal PostureDuty { get; set; }

        public int NumberOfDuties { get; set; }

        public string SelectedSerials { get; set; }
    }

    public class ImmutableSurfaceData
    {
        /// <summary>
        /// A double, while the kilo figures in Quantity are decimal, so any arithmetic mixing them
        /// needs an explicit conversion.
        /// </summary>
        public double Surface { get; set; }

        public string Country { get; set; }

        public string Department { get; set; }
    }
}
