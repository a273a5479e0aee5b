/*
 * Holds ten field-name strings, each equal to its identifier. Five of them, CODLIE_LI, CODPRO_PR,
 * CODSIT_SE, CODTIE_TI and NUMLOT_PO, carry the same text as members of MvtlotFields, so the two
 * classes share those names exactly.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class InvstkpoFields
{
    public static readonly string CODLIE_LI = "CODLIE_LI";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string CODSIT_SE = "CODSIT_SE";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string DATINV_IV = "DATINV_IV";
    public static readonly string HEUINV_IV = "HEUINV_IV";
    public static readonly string NUMINV_PE = "NUMINV_PE";
    public static readonly string NUMLIG_IV = "NUMLIG_IV";
    public static readonly string NUMLOT_PO = "NUMLOT_PO";
    public static readonly string VALIDE_IV = "VALIDE_IV";
}
