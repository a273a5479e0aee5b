/*
 * Maps one pbnqtie row: string columns, the signed int CPTTIE_BQ and the bool DEFTIE_BQ. Unlike
 * DEFTIE_BQ, the columns DEFCOU_BQ, DEFDST_BQ, DEFLIV_BQ and DEFPRE_BQ are strings, not bools, so
 * they can hold any text or null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbnqtie
    {
        public uint NUMENR_XX { get; set; }
        public string CODBNQ_BQ { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODRGA_RA { get; set; }
        public string CODTIE_TI { get; set; }
        public int CPTTIE_BQ { get; set; }
        public string DEFCOU_BQ { get; set; }
        public string DEFDST_BQ { get; set; }
        public string DEFLIV_BQ { get; set; }
        public string DEFPRE_BQ { get; set; }
        public bool DEFTIE_BQ { get; set; }
        public string IBAN01_BQ { get; set; }
        public string IBAN02_BQ { get; set; }
        public string IBAN03_BQ { get; set; }
    }
}
