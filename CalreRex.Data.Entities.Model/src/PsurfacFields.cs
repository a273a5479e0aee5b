/*
 * Names the psurfac columns in fifty-three static readonly strings, each equal to its own field
 * name, with NUMENR_XX first and the rest in ordinal alphabetical order. In that order REFEX2_SU
 * precedes REFEXT_SU because a digit sorts before a letter. Several values are the same strings as
 * fields of other classes here.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of psurfac, as written.
/// </summary>
public static class PsurfacFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    /// <summary>
    /// CALCRG_FV, CODFVA_FV and TYPPTG_FV carry the _FV suffix, so TYPPTG_FV is not the TYPPTG_MX
    /// of PmexploFields.
    /// </summary>
    public static readonly string CALCRG_FV = "CALCRG_FV";
    public static readonly string CNTPES_XX = "CNTPES_XX";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    /// <summary>
    /// CODDEN_DM and CODFAM_FD, like CODCEP_CE and CODCOM_CO above, reuse the strings of
    /// PprorecFields or PpmarcsFields.
    /// </summary>
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODEX1_SU = "CODEX1_SU";
    public static readonly string CODFAM_FD = "CODFAM_FD";
    public static readonly string CODFVA_FV = "CODFVA_FV";
    /// <summary>
    /// CODMEX_MX, DRCODE_MX and TYPLIG_MX are identical to their PmexploFields namesakes, while
    /// PTGMEX_MX has no namesake there.
    /// </summary>
    public static readonly string CODMEX_MX = "CODMEX_MX";
    /// <summary>
    /// CODRGL_RL matches PrglendFields.CODRGL_RL.
    /// </summary>
    public static readonly string CODRGL_RL = "CODRGL_RL";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string DATARR_SU = "DATARR_SU";
    public static readonly string DATPLA_SU = "DATPLA_SU";
    public static readonly string DRCODE_MX = "DRCODE_MX";
    public static readonly string DRTIER_SU = "DRTIER_SU";
    public static readonly string IDENTP_SU = "IDENTP_SU";
    public static readonly string IDENTR_SU = "IDENTR_SU";
    public static readonly string LIBELL_SU = "LIBELL_SU";
    public static readonly string NFEUIL_SU = "NFEUIL_SU";
    public static readonly string NPCSOC_SU = "NPCSOC_SU";
    public static readonly string NPDREC_SU = "NPDREC_SU";
    /// <summary>
    /// NPPESE_SU and the SURFCO_SU, SURFEX_SU and SURFTT_SU columns below are shared with
    /// PsurfcuFields under the same text.
    /// </summary>
    public static readonly string NPPESE_SU = "NPPESE_SU";
    public static readonly string OFFDEN_SU = "OFFDEN_SU";
    public static readonly string PSUEXB_SU = "PSUEXB_SU";
    /// <summary>
    /// PSUR01_SU to PSUR05_SU and QUANT1_SU to QUANT5_SU are two runs of five numbered columns; the
    /// PSUR run uses two digits and the QUANT run one.
    /// </summary>
    public static readonly string PSUR01_SU = "PSUR01_SU";
    public static readonly string PSUR02_SU = "PSUR02_SU";
    public static readonly string PSUR03_SU = "PSUR03_SU";
    public static readonly string PSUR04_SU = "PSUR04_SU";
    public static readonly string PSUR05_SU = "PSUR05_SU";
    public static readonly string PTGMEX_MX = "PTGMEX_MX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string QTEEXB_SU = "QTEEXB_SU";
    public static readonly string QUANT1_SU = "QUANT1_SU";
    public static readonly string QUANT2_SU = "QUANT2_SU";
    public static readonly string QUANT3_SU = "QUANT3_SU";
    public static readonly string QUANT4_SU = "QUANT4_SU";
    public static readonly string QUANT5_SU = "QUANT5_SU";
    /// <summary>
    /// RECDEN_SU and RECFPR_SU differ by suffix from PprorecFields.RECDEN_DM and RECFPR_PR.
    /// </summary>
    public static readonly string RECDEN_SU = "RECDEN_SU";
    public static readonly string RECFPR_SU = "RECFPR_SU";
    public static readonly string REFEX2_SU = "REFEX2_SU";
    public static readonly string REFEXT_SU = "REFEXT_SU";
    public static readonly string SUREXT_SU = "SUREXT_SU";
    public static readonly string SURFCO_SU = "SURFCO_SU";
    public static readonly string SURFEX_SU = "SURFEX_SU";
    public static readonly string SURFTT_SU = "SURFTT_SU";
    public static readonly string TIEEXB_SU = "TIEEXB_SU";
    public static readonly string TYPEVG_SU = "TYPEVG_SU";
    public static readonly string TYPLIG_MX = "TYPLIG_MX";
    public static readonly string TYPPTG_FV = "TYPPTG_FV";
}
