/*
 * Groups the Bill record with its palettes; each WeighingPalette holds its palette record plus
 * lists of ventilation and criteria records. WeighingBillDocumentAbstract identifies a bill
 * document by year, center, number and hash.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class WeighingBill
    {
        public pbpesee Bill { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add palettes straight away without creating it
        /// first.
        /// </summary>
        public IList<WeighingPalette> Palettes { get; set; } = new List<WeighingPalette>();
    }

    public class WeighingPalette
    {
        public pbprapp Palette { get; set; }

        public IList<pbpvent> Ventilations { get; set; } = new List<pbpvent>();

        public IList<pbpcrqu> Criteria { get; set; } = new List<pbpcrqu>();
    }

    public class WeighingBillDocumentAbstract
    {
        public string Year { get; set; }

        public string Center { get; set; }

        public string DocumentNumber { get; set; }

        public string DocumentHash { get; set; }
    }
}
