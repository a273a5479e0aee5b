#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrvdgs
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODNOT_DG { get; set; }
        public string CODSYS_XX { get; set; }
        public double PSUEXB_SU { get; set; }
        public string PSUR02_SU { get; set; }
        public double QTEEXB_SU { get; set; }
        public string RECFPR_SU { get; set; }
        public double RH_MOY { get; set; }
        public string SRHQTS_XX { get; set; }
        public string TIEEXB_SU { get; set; }
    }
}
