/*
 * Holds a nullable earliest and latest time together with an array of Breaks strings.
 */
using System;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class WeighingDateTime
    {
        public DateTime? MinDateTime { get; set; }

        public DateTime? MaxDateTime { get; set; }

        public string[] Breaks { get; set; }
    }
}
