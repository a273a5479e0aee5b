namespace Id.Cuverie.Data.Entities.Model;

/// <summary>
/// Holds five field-name strings matching their identifiers; NUMINV_PE appears again in
/// InvstkpoFields with the same text, giving the two classes a common name.
/// </summary>
public static class InvstkpeFields
{
    public static readonly string CODUTC_PE = "CODUTC_PE";
    public static readonly string CODUTR_PE = "CODUTR_PE";
    public static readonly string NUMINV_PE = "NUMINV_PE";
    public static readonly string STAINV_PE = "STAINV_PE";
    public static readonly string TYPINV_PE = "TYPINV_PE";
}
