/*
 * Maps one papxemt row to settable properties: the bool ACTIVE_XX, an unsigned ORDRES_XX and a set
 * of string columns. IDTEMT_EA is a string column whose name and type recur in papxrec.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papxemt
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ADRAPI_EA { get; set; }
        public string CLEAPI_EA { get; set; }
        public string CODEMT_EA { get; set; }
        public string IDTEMT_EA { get; set; }
        public string LIBEDT_EA { get; set; }
        public string LIBEMT_EA { get; set; }
        public string LIBRED_EA { get; set; }
        public string NOMFIC_EA { get; set; }
        /// <summary>
        /// ORDRES_XX is a uint and starts at 0 on a new instance.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string REPEXP_EA { get; set; }
        public string TYPEXC_EA { get; set; }
    }
}
