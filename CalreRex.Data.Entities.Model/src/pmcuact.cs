/*
 * Holds one pmcuact record as a mutable property bag with no behaviour. It mixes a nullable
 * DateOnly with two non-nullable DateTime values, so only DATCUE_MA can be absent. Nullable
 * warnings are disabled, so every string property may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcuact
    {
        public uint NUMENR_XX { get; set; }
        public string CENARR_MA { get; set; }
        public string CENDEP_MA { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODEQU_EQ { get; set; }
        public string CODNOT_NQ { get; set; }
        public string CODUTI_UT { get; set; }
        public string CODVEH_VH { get; set; }
        /// <summary>
        /// DateOnly? can be null, unlike the DateOnly DATCUE_MA on pmcuavc, so copying between them
        /// needs a null check or a fallback.
        /// </summary>
        public DateOnly? DATCUE_MA { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so it cannot be null, unlike DATCUE_MA above.
        /// </summary>
        public DateTime DATHEU_MA { get; set; }
        public DateTime HORODA_MA { get; set; }
        public string IDTACT_MA { get; set; }
        public string IDTLOT_ML { get; set; }
        public string IDTPAL_MP { get; set; }
        /// <summary>
        /// ushort range 0 to 65535, so a larger count cannot be stored without wrapping.
        /// </summary>
        public ushort NBRCAI_MA { get; set; }
        public string NPARCL_MA { get; set; }
        /// <summary>
        /// PART01 to PART05 are five independent strings with the same pattern as the PART0n_MP
        /// properties on pmcupal and the PART0n_MA properties on ppmarcs.
        /// </summary>
        public string PART01_MA { get; set; }
        public string PART02_MA { get; set; }
        public string PART03_MA { get; set; }
        public string PART04_MA { get; set; }
        public string PART05_MA { get; set; }
        public string TYPACT_MA { get; set; }
    }
}
