/*
 * Holds each papport column name as a string equal to its field name; unlike pappell it has no
 * ACTIVE_XX, ORDRES_XX, QCREAT_XX or QMODIF_XX entry, so shared column-handling code cannot assume
 * those names exist here.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of papport, as written.
/// </summary>
public static class PapportFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    /// <summary>
    /// CODART_AR holds the same string as ParticlFields.CODART_AR, and CODCEN_CN below matches
    /// PbasculFields.CODCEN_CN, so a join or lookup on these names gets the same value from either
    /// member.
    /// </summary>
    public static readonly string CODART_AR = "CODART_AR";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string IDENTI_PP = "IDENTI_PP";
    public static readonly string INDCTT_TT = "INDCTT_TT";
    public static readonly string LLCEPA_PP = "LLCEPA_PP";
    public static readonly string LLDENO_PP = "LLDENO_PP";
    public static readonly string NUMCTT_TT = "NUMCTT_TT";
    public static readonly string PRODEC_PP = "PRODEC_PP";
    public static readonly string PSAPPL_PP = "PSAPPL_PP";
    public static readonly string PSCEPA_PP = "PSCEPA_PP";
    public static readonly string PSDENO_PP = "PSDENO_PP";
    public static readonly string QUANTI_PP = "QUANTI_PP";
    public static readonly string SCCEPA_PP = "SCCEPA_PP";
    public static readonly string SCIDEN_PP = "SCIDEN_PP";
    public static readonly string SDCEPA_PP = "SDCEPA_PP";
    public static readonly string SDCOMM_PP = "SDCOMM_PP";
    public static readonly string SDIDEN_PP = "SDIDEN_PP";
    public static readonly string SDMEXP_PP = "SDMEXP_PP";
    public static readonly string SDREGL_PP = "SDREGL_PP";
    public static readonly string SOCIET_TT = "SOCIET_TT";
    public static readonly string TYPLIG_PP = "TYPLIG_PP";
}
