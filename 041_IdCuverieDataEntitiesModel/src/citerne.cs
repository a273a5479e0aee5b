#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class citerne
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_CI { get; set; }
        public string BALISE_CI { get; set; }
        public double CAPACI_CI { get; set; }
        public short CAPAMA_CI { get; set; }
        public string CODCAT_CX { get; set; }
        public string CODCHA_CF { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODEXT_CI { get; set; }
        public string CODTRA_TR { get; set; }
        public string EPOMPE_CI { get; set; }
        public string FICTIV_CI { get; set; }
        public string GABPLA_CI { get; set; }
        public string GUIDCI_CI { get; set; }
        public string IMMATR_CI { get; set; }
        public string MCIMDP_CI { get; set; }
        public double NBCOMP_CI { get; set; }
        public string NUMCIT_CI { get; set; }
        public string OBSERV_CI { get; set; }
        public int PDSVID_CI { get; set; }
        public string TRNAJD_CI { get; set; }
    }
}
