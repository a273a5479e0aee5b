using Id.Cuverie.Data.Entities.Manager.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les coefficient de conversion: chargement et sauvegarde des données de tablée standard existant partout sur les fiches techniques au vin ect.
/// </summary>
public class ConversionCoefficientManager : AbstractTabledManager, IConversionCoefficientManager
{
    /// <summary>
    /// Queries are restricted to tabled rows whose CODTAB_TB equals "COEFKV".
    /// </summary>
    public ConversionCoefficientManager() : base("COEFKV")
    {
    }
}
