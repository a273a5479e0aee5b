/*
 * Bundles the records behind one weight line: a ventilation record, a palette record, a bill
 * record, a harvester description and a surface record.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class WeightLineData
    {
        public pbpvent Ventilation { get; set; }

        public pbprapp Palette { get; set; }

        public pbpesee Bill { get; set; }

        public ThirdDescription Harvester { get; set; }

        public psurfac Surface { get; set; }
    }
}
