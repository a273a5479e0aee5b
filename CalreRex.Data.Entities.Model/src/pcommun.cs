/*
 * Maps one pcommun row to settable properties: strings, the bool ACTIVE_XX, the unsigned ORDRES_XX
 * and the signed ints ECHBLC_CE and ECHNOI_CE. CODCOM_CO is a string column whose name and type
 * recur in pcommun_region, pcompro, pcomvaa and others.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcommun
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODPAY_PY { get; set; }
        public string CODRGC_RC { get; set; }
        public string CRUCOM_CO { get; set; }
        public int ECHBLC_CE { get; set; }
        public int ECHNOI_CE { get; set; }
        public string LIBCOM_CO { get; set; }
        public string LIBRED_CO { get; set; }
        public string NINSEE_XX { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string RGNBLC_CO { get; set; }
        public string RGNNOI_CO { get; set; }
    }
}
