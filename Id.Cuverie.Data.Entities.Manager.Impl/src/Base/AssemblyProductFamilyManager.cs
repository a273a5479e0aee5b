using Id.Cuverie.Data.Entities.Manager.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les familles de produit réalisables dans une opération d'assemblage: chargement et sauvegarde des données de tablée standard existant partout sur les fiches techniques au vin ect.
/// </summary>
public class AssemblyProductFamilyManager : AbstractTabledManager, IAssemblyProductFamilyManager
{
    /// <summary>
    /// "REGASF" becomes the mandatory CODTAB_TB filter, so only rows carrying that code are
    /// queried.
    /// </summary>
    public AssemblyProductFamilyManager() : base("REGASF")
    { }
}
