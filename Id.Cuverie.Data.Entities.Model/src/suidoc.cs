/*
 * Row that mixes strings, a double CODRET_SP and a DateTime TRCEXP_SP, the only System type used.
 */
using System;
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class suidoc
    {
        public uint NUMENR_XX { get; set; }
        public double CODRET_SP { get; set; }
        public string MESSAG_SP { get; set; }
        public string METHOD_SP { get; set; }
        public string NUMMVT_MV { get; set; }
        /// <summary>
        /// TRCEXP_SP is a non-nullable DateTime, so an unset value is DateTime.MinValue, not null.
        /// </summary>
        public DateTime TRCEXP_SP { get; set; }
        public string TRNSOK_SP { get; set; }
    }
}
