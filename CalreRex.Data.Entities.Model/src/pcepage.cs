/*
 * Maps one pcepage row to settable properties: string columns, the bool ACTIVE_XX and the unsigned
 * ORDRES_XX, whose default of 0 applies to any instance built without setting it.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcepage
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODVTK_CE { get; set; }
        public string COURAI_CE { get; set; }
        public string LIBCEP_CE { get; set; }
        public string LIBRED_CE { get; set; }
        public string NOREFT_XX { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
