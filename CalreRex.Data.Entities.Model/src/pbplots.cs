/*
 * Maps one pbplots row to settable properties. It is the only class here with TimeOnly? columns,
 * so DATFIN_LO, DATLOT_LO, HEUFIN_LO and HEULOT_LO can each be null, and each date is kept apart
 * from its time, so callers must join the two themselves.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbplots
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string Batch { get; set; }
        public double CAPACI_LO { get; set; }
        public string CODBSC_BC { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODNOT_NQ { get; set; }
        public string CODRGC_RC { get; set; }
        /// <summary>
        /// DateOnly.ToDateTime(TimeOnly) can join DATLOT_LO with HEULOT_LO, but only after both
        /// HasValue checks pass.
        /// </summary>
        public DateOnly? DATFIN_LO { get; set; }
        public DateOnly? DATLOT_LO { get; set; }
        public TimeOnly? HEUFIN_LO { get; set; }
        public TimeOnly? HEULOT_LO { get; set; }
        public bool LEDITE_LO { get; set; }
        public string LIBLOT_LO { get; set; }
        /// <summary>
        /// LIGTRV_LQ and NUMLIG_LQ are ushort, ranging from 0 to 65535.
        /// </summary>
        public ushort LIGTRV_LQ { get; set; }
        public string MAJDST_LO { get; set; }
        public string NOMARC_MA { get; set; }
        public ushort NUMLIG_LQ { get; set; }
        public string NUMLOT_LO { get; set; }
        public string PART01_LO { get; set; }
        public string PART02_LO { get; set; }
        public string PART03_LO { get; set; }
        public string PART04_LO { get; set; }
        public string PART05_LO { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        /// <summary>
        /// QTECAI_LO is a uint while QTELIV_LO and CAPACI_LO are doubles, so whole and fractional
        /// amounts sit in different types.
        /// </summary>
        public uint QTECAI_LO { get; set; }
        public double QTELIV_LO { get; set; }
        public string REFLOT_LO { get; set; }
        public string TYPLIV_LO { get; set; }
        public string TYPLOT_LO { get; set; }
    }
}
