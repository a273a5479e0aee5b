/*
 * Maps one pappell row to settable properties, combining the bools ACTIVE_XX and DEPASS_AP, an
 * unsigned ORDRES_XX and eight string columns.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pappell
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CLASSM_AP { get; set; }
        public string CODAPP_AP { get; set; }
        public bool DEPASS_AP { get; set; }
        public string LIBAPP_AP { get; set; }
        public string LIBRED_AP { get; set; }
        /// <summary>
        /// ORDRES_XX, like NUMENR_XX, is a uint ranging from 0 to 4294967295 and is 0 on a new
        /// instance.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string REGAPP_AP { get; set; }
        public string TYPAPP_AP { get; set; }
    }
}
