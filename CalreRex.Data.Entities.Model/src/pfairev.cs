/*
 * Holds data only, with no logic; its five bool flags are all false on a new instance.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfairev
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public bool CALCRG_FV { get; set; }
        public string CDROIT_FV { get; set; }
        public string CODFVA_FV { get; set; }
        public string CPARTG_FV { get; set; }
        public bool EXPMET_FV { get; set; }
        public string LIBFVA_FV { get; set; }
        public string LIBRED_FV { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public bool SAIEXT_FV { get; set; }
        public bool SAITIE_FV { get; set; }
        public string TYPFVA_FV { get; set; }
        /// <summary>
        /// A byte, limited to 0 through 255, unlike TYPFVA_FV above, which is a string.
        /// </summary>
        public byte TYPPTG_FV { get; set; }
    }
}
