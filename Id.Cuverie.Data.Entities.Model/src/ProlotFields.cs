/*
 * Holds five field-name strings; LOTACT_PO and NUMLOT_PO share the _PO ending, and NUMLOT_PO also
 * appears in MvtlotFields and InvstkpoFields.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class ProlotFields
{
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string CODUTI_UT = "CODUTI_UT";
    public static readonly string LOTACT_PO = "LOTACT_PO";
    public static readonly string NUMLOT_PO = "NUMLOT_PO";
}
