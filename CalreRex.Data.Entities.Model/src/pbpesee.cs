/*
 * Maps one pbpesee row to settable properties. Unlike pbplots, which types some columns as
 * DateOnly? and TimeOnly?, every column here apart from the numeric ones is a string, so no format
 * is checked on assignment and any conversion is left to the caller. The numbered strings
 * PART01_BP to PART05_BP are separate properties.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbpesee
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CNTPES_XX { get; set; }
        public string CODBSC_BC { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODUTI_UT { get; set; }
        public string CODVEH_VH { get; set; }
        /// <summary>
        /// CPTLIV_BP and CPTPES_BP are uint, ranging from 0 to 4294967295.
        /// </summary>
        public uint CPTLIV_BP { get; set; }
        public uint CPTPES_BP { get; set; }
        public string DATBON_BP { get; set; }
        public string DATPES_BP { get; set; }
        public string HEUBON_BP { get; set; }
        public string HEUPES_BP { get; set; }
        public string LIVREU_XX { get; set; }
        /// <summary>
        /// NBRCAI_BP is a ushort, holding 0 to 65535; an unchecked cast of 65536 from an int wraps
        /// to 0.
        /// </summary>
        public ushort NBRCAI_BP { get; set; }
        public string NUMERO_BP { get; set; }
        public string NUMREF_BP { get; set; }
        public string NUMVEH_BP { get; set; }
        public string OBSBP1_XX { get; set; }
        public string OBSBP2_XX { get; set; }
        public string PART01_BP { get; set; }
        public string PART02_BP { get; set; }
        public string PART03_BP { get; set; }
        public string PART04_BP { get; set; }
        public string PART05_BP { get; set; }
        /// <summary>
        /// PDSNET_BP is a double and defaults to 0.
        /// </summary>
        public double PDSNET_BP { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string TRCDAT_BP { get; set; }
        public string TRCHEU_BP { get; set; }
        public string TRCOBS_BP { get; set; }
        public string TRCUTI_BP { get; set; }
    }
}
