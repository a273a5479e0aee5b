/*
 * Plain data class of settable properties with no logic. Every member is a string except NUMENR_XX
 * and ORDRES_XX, which are uint, and ACTIVE_XX, which is a bool. With nullable annotations
 * disabled, the strings carry no null markers, and the value-type properties start at 0 and false
 * on a new instance. The address, telephone and email property names repeat those of gtiersp.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtiersa
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string NUMADR_TI { get; set; }
        public string TYPADR_TI { get; set; }
        public string CIVILE_XX { get; set; }
        public string NOMTIE_TI { get; set; }
        public string ADRES1_XX { get; set; }
        public string ADRES2_XX { get; set; }
        public string ADRES3_XX { get; set; }
        public string CODPOS_XX { get; set; }
        public string NVILLE_XX { get; set; }
        public string CODPAY_PY { get; set; }
        public string NINSEE_XX { get; set; }
        public string TELPOR_XX { get; set; }
        public string TELEP1_XX { get; set; }
        public string TELEP2_XX { get; set; }
        public string TELECO_XX { get; set; }
        public string EMAIL1_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
