/*
 * Names the ptieidt columns, each equal to its field name, with NUMENR_XX first and the rest in
 * alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ptieidt, as written.
/// </summary>
public static class PtieidtFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODIDT_ID = "CODIDT_ID";
    /// <summary>
    /// CODMOD_MD and CODMOD_MF differ only in their last letter, and only CODMOD_MF also appears in
    /// PrementFields and PrubriqFields.
    /// </summary>
    public static readonly string CODMOD_MD = "CODMOD_MD";
    public static readonly string CODMOD_MF = "CODMOD_MF";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string CPTIDT_ID = "CPTIDT_ID";
    public static readonly string LIBELL_ID = "LIBELL_ID";
    public static readonly string TYPTIE_TI = "TYPTIE_TI";
}
