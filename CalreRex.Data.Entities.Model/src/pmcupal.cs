/*
 * Holds one pmcupal record as a large mutable property bag with no behaviour. It stores two
 * calendar dates as DateOnly and two timestamps as DateTime, and none of them can be null. Many of
 * its string names (CODCEP_CE, CODCOM_CO, CODDEN_DM, CODEQU_EQ, CODNOT_NQ, IDTPAL_MP) also appear
 * on pmcuact. Nullable warnings are off, so any string may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcupal
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CENARR_MP { get; set; }
        public string CENDEP_MP { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODEQU_EQ { get; set; }
        public string CODEXT_MP { get; set; }
        public string CODNOT_NQ { get; set; }
        public string CODTIE_TI { get; set; }
        /// <summary>
        /// DateOnly carries no time of day; unlike DATCUE_MA on pmcuact, it is not nullable.
        /// </summary>
        public DateOnly DATCRPL_MP { get; set; }
        public DateOnly DATCUE_MP { get; set; }
        public string DERVEH_MP { get; set; }
        /// <summary>
        /// DTHARR_MP and DTHDEP_MP are full DateTime values; this type does not require one to come
        /// before the other.
        /// </summary>
        public DateTime DTHARR_MP { get; set; }
        public DateTime DTHDEP_MP { get; set; }
        public string ETACRT_MP { get; set; }
        public string EXPVTK_MP { get; set; }
        public string IDENTP_SU { get; set; }
        public string IDTPAL_MP { get; set; }
        public string IDTVTK_MP { get; set; }
        /// <summary>
        /// ushort, so a count is limited to 0 to 65535.
        /// </summary>
        public ushort NBRCAI_MP { get; set; }
        public string NPARCL_MP { get; set; }
        /// <summary>
        /// Five independent strings matching the PART0n pattern on pmcuact and ppmarcs.
        /// </summary>
        public string PART01_MP { get; set; }
        public string PART02_MP { get; set; }
        public string PART03_MP { get; set; }
        public string PART04_MP { get; set; }
        public string PART05_MP { get; set; }
        public string VEHCRT_MP { get; set; }
    }
}
