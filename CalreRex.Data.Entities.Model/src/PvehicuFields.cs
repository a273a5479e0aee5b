/*
 * Gives the nine column names of pvehicu as static readonly strings, each spelled exactly like its
 * member name, so renaming one means changing both the member and its string to keep them matched.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pvehicu, as written.
/// </summary>
public static class PvehicuFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODVEH_VH = "CODVEH_VH";
    public static readonly string IMMATR_VH = "IMMATR_VH";
    public static readonly string LIBRED_VH = "LIBRED_VH";
    public static readonly string LIBVEH_VH = "LIBVEH_VH";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
}
