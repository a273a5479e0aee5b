#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anagrp
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODANA_AG { get; set; }
        public string CODSTA_ST { get; set; }
        public string LIBANA_AG { get; set; }
        public string ORDRES_XX { get; set; }
        public string PCAUTO_AG { get; set; }
    }
}
