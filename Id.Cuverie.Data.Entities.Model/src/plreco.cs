/*
 * All-string row apart from the uint counter: eight string columns, including NUMMVT_MV, which it
 * shares with the mvt classes, none validated here.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class plreco
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string DATREC_RC { get; set; }
        public string DATSAI_RC { get; set; }
        public string HEUSAI_RC { get; set; }
        public string NUMDEG_AE { get; set; }
        public string NUMLOT_AE { get; set; }
        public string NUMMVT_MV { get; set; }
        public string VALIDE_RC { get; set; }
    }
}
