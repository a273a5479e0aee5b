/*
 * Sums up one day of weighing: an integer weight, a Breaks array, and earliest and latest
 * timestamps that stay null when unset.
 */
using System;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class DailyWeighingMonitoring
    {
        public DateTime Day { get; set; }

        public int Weight { get; set; }

        public string[] Breaks { get; set; }

        public DateTime? MinDateTime { get; set; }

        public DateTime? MaxDateTime { get; set; }
    }
}
