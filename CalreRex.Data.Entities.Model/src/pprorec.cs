/*
 * Holds one pprorec record as a settable property bag with no behaviour. It has the common
 * ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX members plus many strings and REV settings.
 * Nullable warnings are off, so strings may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pprorec
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODFAM_FD { get; set; }
        public string CODFRA_FR { get; set; }
        public string CODPRO_SY { get; set; }
        public string CODRDT_RD { get; set; }
        public string COUMOU_XX { get; set; }
        public string LIBDEN_DM { get; set; }
        public string LIBRED_DM { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string RECDEN_DM { get; set; }
        public string RECFPR_PR { get; set; }
        /// <summary>
        /// Two independent bools with no enforced combination.
        /// </summary>
        public bool REVBLQ_DM { get; set; }
        public bool REVEND_DM { get; set; }
        public string REVLDR_DM { get; set; }
        public string REVLIB_DM { get; set; }
        /// <summary>
        /// REVMAX_DM and REVMIN_DM are ushort (0 to 65535), and nothing here keeps the minimum at
        /// or below the maximum.
        /// </summary>
        public ushort REVMAX_DM { get; set; }
        public ushort REVMIN_DM { get; set; }
        public string REVTYP_DM { get; set; }
        /// <summary>
        /// A plain bool without the suffix pattern used by its siblings.
        /// </summary>
        public bool SKIPPED { get; set; }
        public string TYPDEN_DM { get; set; }
    }
}
