/*
 * Row of string columns plus two short length columns, LONDEC_CQ and LONENT_CQ, each limited to
 * -32768 through 32767.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class pcritqu
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CCRQAS_CQ { get; set; }
        public string CODCRQ_CQ { get; set; }
        public string CTLALO_CQ { get; set; }
        public string CTLCFR_CQ { get; set; }
        public string EDTPLC_CQ { get; set; }
        public string LIBCRQ_CQ { get; set; }
        public string LIBRED_CQ { get; set; }
        public short LONDEC_CQ { get; set; }
        public short LONENT_CQ { get; set; }
        public string ORDRES_XX { get; set; }
        public string TYPDON_CQ { get; set; }
        public string TYPTIE_CQ { get; set; }
        public string VALBLQ_CQ { get; set; }
        /// <summary>
        /// VALMAX_CQ and VALMIN_CQ are strings, so any range check must parse them first; compared
        /// as text, "10" sorts before "9".
        /// </summary>
        public string VALMAX_CQ { get; set; }
        public string VALMIN_CQ { get; set; }
    }
}
