namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of prement, as written.
/// </summary>
public static class PrementFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODMRG_MR = "CODMRG_MR";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODTYP_TC = "CODTYP_TC";
    public static readonly string CPTSOC_BQ = "CPTSOC_BQ";
    public static readonly string DATREM_RE = "DATREM_RE";
    public static readonly string DATVAL_RE = "DATVAL_RE";
    public static readonly string IDTREM_RE = "IDTREM_RE";
    public static readonly string NUMDOC_RE = "NUMDOC_RE";
    public static readonly string TIEACH_RE = "TIEACH_RE";
}
