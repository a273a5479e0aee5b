#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class opegrp
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODGRP_GO { get; set; }
        public string GENSER_OP { get; set; }
        public string LIBGRP_GO { get; set; }
        public string OBSERV_OG { get; set; }
        public int ORDRES_XX { get; set; }
        public string RCADIV_XX { get; set; }
        public string RCAGF1_XX { get; set; }
        public string RCAGF2_XX { get; set; }
        public string RCAGF3_XX { get; set; }
        public string RCAPA1_XX { get; set; }
        public string RCAPA2_XX { get; set; }
        public string RCATYP_XX { get; set; }
    }
}
