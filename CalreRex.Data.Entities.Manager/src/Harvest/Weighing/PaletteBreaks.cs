/*
 * Totals for a group of palettes: decimal gross and net weights, unsigned crate and palette
 * counts, and a Breaks array.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class PaletteBreaks
    {
        public decimal GrossWeight { get; set; }

        public decimal NetWeight { get; set; }

        public uint Crates { get; set; }

        public uint Palettes { get; set; }

        public string[] Breaks { get; set; }
    }
}
