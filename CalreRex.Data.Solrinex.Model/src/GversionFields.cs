/*
 * Exposes gversion field names as string constants, each value matching its field's name.
 */
namespace CalreRex.Data.Solrinex.Model;

public static class GversionFields
{
    /// <summary>
    /// The equality comparer ignores this field.
    /// </summary>
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string NOMAPP_XX = "NOMAPP_XX";
    public static readonly string VRSAPP_XX = "VRSAPP_XX";
    public static readonly string TRCWDD_VS = "TRCWDD_VS";
}
