/*
 * Holds decimal gross and net weights with integer counts of crates and palettes.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class Weights
    {
        public decimal GrossWeight { get; set; }

        public decimal NetWeight { get; set; }

        public int CreatesCount { get; set; }

        public int PalettesCount { get; set; }
    }
}
