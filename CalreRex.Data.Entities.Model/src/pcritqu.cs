/*
 * Maps one pcritqu row to settable properties: strings, five bools, two bytes and the uints
 * ORDRES_XX and ORDTAB_XX besides NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcritqu
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODCRQ_CQ { get; set; }
        public bool INICHG_CQ { get; set; }
        public string LIBCRQ_CQ { get; set; }
        public string LIBRED_CQ { get; set; }
        /// <summary>
        /// LONDEC_CQ and LONENT_CQ are byte, so each holds 0 to 255; an unchecked cast of 256 from
        /// an int yields 0.
        /// </summary>
        public byte LONDEC_CQ { get; set; }
        public byte LONENT_CQ { get; set; }
        public bool MCUOBL_CQ { get; set; }
        public bool MCUSAI_CQ { get; set; }
        public uint ORDRES_XX { get; set; }
        public uint ORDTAB_XX { get; set; }
        public string PRFMCU_CQ { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string TYPDON_CQ { get; set; }
        public bool VALBLQ_CQ { get; set; }
        /// <summary>
        /// VALMAX_CQ and VALMIN_CQ are strings, so comparing them as text puts "10" before "9"; a
        /// numeric comparison needs parsing first.
        /// </summary>
        public string VALMAX_CQ { get; set; }
        public string VALMIN_CQ { get; set; }
    }
}
