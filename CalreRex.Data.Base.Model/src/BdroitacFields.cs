/*
 * Holds six bdroitac column names as static strings, each equal to its own field name, so code can
 * refer to those columns as text.
 */
namespace CalreRex.Data.Base.Model;

public static class BdroitacFields
{
    public static readonly string TYPACC_AC = "TYPACC_AC";
    public static readonly string CODACC_AC = "CODACC_AC";
    public static readonly string NOMAPP_XX = "NOMAPP_XX";
    public static readonly string TYPOPT_AC = "TYPOPT_AC";
    public static readonly string NOMOPT_PM = "NOMOPT_PM";
    public static readonly string NOMDBA_XX = "NOMDBA_XX";
}
