/*
 * Criteria for selecting weighings. WeighingFilter sets its year from the constructor argument,
 * while the company, the center and harvester lists and the optional date range stay null until
 * set. WeighingLineFilter adds BillNumber, BatchNumber and MarcNumber on top of these.
 */
using System;
using System.Collections.Generic;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing
{
    public class WeighingFilter
    {
        public string Year { get; set; }
            
        public string Company { get; set; }
            
        public IList<string> Centers { get; set; }
            
        public IList<string> Harvesters { get; set; }
            
        public DateTime? FromDate { get; set; }
            
        public DateTime? ToDate { get; set; }

        public WeighingFilter(string year)
            => Year = year;
    }

    public class WeighingLineFilter : WeighingFilter
    {
        public string BillNumber { get; set; }

        public string BatchNumber { get; set; }

        public string MarcNumber { get; set; }

        /// <summary>
        /// Hands the year on to the base constructor, so a line filter gets its year set the same
        /// way as a plain filter.
        /// </summary>
        public WeighingLineFilter(string year) : base(year)
        {
        }
    }
}
