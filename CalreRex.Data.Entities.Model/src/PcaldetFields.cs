/*
 * Lists the 38 pcaldet column names as public static readonly strings, each matching its
 * identifier, NUMENR_XX first and the rest alphabetical. It is the longest list among these
 * classes. Alongside its own _CD columns, it draws names with many other endings, such as _AP, _CE
 * and _TV.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pcaldet, as written.
/// </summary>
public static class PcaldetFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNAPP_XX = "ANNAPP_XX";
    public static readonly string ANNCTT_XX = "ANNCTT_XX";
    /// <summary>
    /// ANNAPP_XX, ANNCTT_XX and ANNPRX_CD open the same way; only the text after ANN and the ending
    /// tell them apart.
    /// </summary>
    public static readonly string ANNPRX_CD = "ANNPRX_CD";
    public static readonly string ASJTIE_CD = "ASJTIE_CD";
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODART_AR = "CODART_AR";
    public static readonly string CODCAR_RC = "CODCAR_RC";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODECH_EC = "CODECH_EC";
    public static readonly string CODGLA_GA = "CODGLA_GA";
    public static readonly string CODLOT_LS = "CODLOT_LS";
    public static readonly string CODRUB_RU = "CODRUB_RU";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string CODTVA_TV = "CODTVA_TV";
    public static readonly string CODUNI_UF = "CODUNI_UF";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string DOCVAL_CD = "DOCVAL_CD";
    public static readonly string IDTACP_CD = "IDTACP_CD";
    public static readonly string IDTCAL_CE = "IDTCAL_CE";
    public static readonly string IDTCDE_CD = "IDTCDE_CD";
    /// <summary>
    /// INDCTT_TT and NUMCTT_TT also appear in PcttentFields and PengcttFields with the same text;
    /// the copies are independent fields, so a spelling change made here is not carried over.
    /// </summary>
    public static readonly string INDCTT_TT = "INDCTT_TT";
    public static readonly string LIBEL1_CD = "LIBEL1_CD";
    public static readonly string MNTTVA_CD = "MNTTVA_CD";
    public static readonly string MONTHT_CD = "MONTHT_CD";
    public static readonly string NUMCTT_TT = "NUMCTT_TT";
    public static readonly string NUMLIG_CD = "NUMLIG_CD";
    public static readonly string PRIXHT_CD = "PRIXHT_CD";
    public static readonly string PUHTRT_CD = "PUHTRT_CD";
    public static readonly string QTEFAC_CD = "QTEFAC_CD";
    public static readonly string REPACO_CD = "REPACO_CD";
    public static readonly string SUTTIE_CD = "SUTTIE_CD";
    public static readonly string TRCCAL_CD = "TRCCAL_CD";
    /// <summary>
    /// TVARET_CD and TVTAUX_TV share a leading TV but carry different endings; the ending is part
    /// of the string and must match exactly.
    /// </summary>
    public static readonly string TVARET_CD = "TVARET_CD";
    public static readonly string TVTAUX_TV = "TVTAUX_TV";
}
