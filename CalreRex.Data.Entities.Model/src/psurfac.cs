/*
 * Wide row of codes, text slots, three bool flags, two optional DateOnly values and many double
 * quantities, with Clone for copying. Nullable annotations are off, so strings may be null, while
 * the doubles start at 0.0 and the bools at false. The class is partial and may gain members
 * elsewhere.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psurfac : ICloneable
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public bool CALCRG_FV { get; set; }
        public string CNTPES_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODEX1_SU { get; set; }
        public string CODFAM_FD { get; set; }
        public string CODFVA_FV { get; set; }
        public string CODMEX_MX { get; set; }
        public string CODNOT_DG { get; set; }
        public string CODRGL_RL { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODSYS_XX { get; set; }
        public string CODTIE_TI { get; set; }
        /// <summary>
        /// Both DateOnly values here are nullable, so a row may lack either one.
        /// </summary>
        public DateOnly? DATARR_SU { get; set; }
        public DateOnly? DATPLA_SU { get; set; }
        public string DRCODE_MX { get; set; }
        public string DRTIER_SU { get; set; }
        public string IDENTP_SU { get; set; }
        public string IDENTR_SU { get; set; }
        public string LIBELL_SU { get; set; }
        /// <summary>
        /// A ushort, so NFEUIL_SU stays within 0 through 65535.
        /// </summary>
        public ushort NFEUIL_SU { get; set; }
        public bool NPCSOC_SU { get; set; }
        public bool NPDREC_SU { get; set; }
        public bool NPPESE_SU { get; set; }
        public string OFFDEN_SU { get; set; }
        public double PSUEXB_SU { get; set; }
        /// <summary>
        /// Five independent string slots, PSUR01_SU to PSUR05_SU.
        /// </summary>
        public string PSUR01_SU { get; set; }
        public string PSUR02_SU { get; set; }
        public string PSUR03_SU { get; set; }
        public string PSUR04_SU { get; set; }
        public string PSUR05_SU { get; set; }
        public double PSUEXD_SU { get; set; }
        public string PTGMEX_MX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public double QTEEXB_SU { get; set; }
        /// <summary>
        /// Five doubles, QUANT1_SU to QUANT5_SU, each 0.0 when unset.
        /// </summary>
        public double QUANT1_SU { get; set; }
        public double QUANT2_SU { get; set; }
        public double QUANT3_SU { get; set; }
        public double QUANT4_SU { get; set; }
        public double QUANT5_SU { get; set; }
        public string RECDEN_SU { get; set; }
        public string RECFPR_SU { get; set; }
        public string REFEX2_SU { get; set; }
        public string REFEXT_SU { get; set; }
        public string SRHQTS_XX { get; set; }
        /// <summary>
        /// Four doubles follow; SURFCO_SU, SURFEX_SU and SURFTT_SU carry the same names on psurfcu,
        /// but nothing here keeps the two in step.
        /// </summary>
        public double SUREXT_SU { get; set; }
        public double SURFCO_SU { get; set; }
        public double SURFEX_SU { get; set; }
        public double SURFTT_SU { get; set; }
        public string TIEEXB_SU { get; set; }
        public string TYPEVG_SU { get; set; }
        public string TYPLIG_MX { get; set; }
        /// <summary>
        /// A byte, so TYPPTG_FV ranges from 0 to 255.
        /// </summary>
        public byte TYPPTG_FV { get; set; }

        /// <summary>
        /// Shallow copy via MemberwiseClone; since all members are value types or immutable
        /// strings, the copy shares no mutable state with the source.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
