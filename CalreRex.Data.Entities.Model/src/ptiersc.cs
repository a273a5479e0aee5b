/*
 * Row of contact data tied to CODTIE_TI: name, role and service strings, an email, four phone
 * strings, photo fields, two flags and an ORDRES_XX number. Strings may be null, and no logic
 * links the fields.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptiersc
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        /// <summary>
        /// APHOTO_XX and NPHOTO_XX are separate properties, and nothing here keeps the flag
        /// consistent with the string.
        /// </summary>
        public bool APHOTO_XX { get; set; }
        public string CIVILE_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string EMAIL1_XX { get; set; }
        public string FONCTI_TI { get; set; }
        public bool MBGAEC_TI { get; set; }
        public string NOMPRE_TI { get; set; }
        public string NPHOTO_XX { get; set; }
        public string NUMCNT_TI { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string SERVIC_TI { get; set; }
        public string TELECO_XX { get; set; }
        public string TELEP1_XX { get; set; }
        public string TELEP2_XX { get; set; }
        public string TELPOR_XX { get; set; }
    }
}
