/*
 * Holds four field-name strings; TYPOPE_OP and STYPOP_OP differ by one letter, so mixing them up
 * compiles unnoticed.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class OperentFields
{
    public static readonly string CODOPE_OP = "CODOPE_OP";
    public static readonly string MJVMIX_OP = "MJVMIX_OP";
    public static readonly string STYPOP_OP = "STYPOP_OP";
    public static readonly string TYPOPE_OP = "TYPOPE_OP";
}
