/*
 * Weighing totals with a double weight and unsigned crate count, next to a Breaks array and
 * nullable earliest and latest timestamps.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class WeighingBreaks
    {
        public double Weight { get; set; }

        public uint Crates { get; set; }

        public string[] Breaks { get; set; }

        public DateTime? MinDateTime { get; set; }

        public DateTime? MaxDateTime { get; set; }
    }
}
