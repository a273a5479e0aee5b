/*
 * Row of string columns plus one int, CPRCPT_SE; the CPR-prefixed group holds six strings and that
 * int side by side.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class site
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODTIE_TI { get; set; }
        public string CPRCCI_SE { get; set; }
        /// <summary>
        /// CPRCPT_SE is the only non-string column besides the counter, and an unset value reads as
        /// 0.
        /// </summary>
        public int CPRCPT_SE { get; set; }
        public string CPRDEP_SE { get; set; }
        public string CPRGAN_SE { get; set; }
        public string CPRICP_SE { get; set; }
        public string CPROSE_SE { get; set; }
        public string CPROSM_SE { get; set; }
        public string GESREV_SE { get; set; }
        public string LIBSIT_SE { get; set; }
        public string MSGCTL_SE { get; set; }
        public string ORDRES_XX { get; set; }
    }
}
