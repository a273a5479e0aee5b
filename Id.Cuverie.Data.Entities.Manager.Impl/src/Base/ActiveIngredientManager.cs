using Id.Cuverie.Data.Entities.Manager.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les matières actives: chargement et sauvegarde des données de tablée standard existant partout sur les fiches techniques au vin ect.
/// </summary>
public class ActiveIngredientManager : AbstractTabledManager, IActiveIngredientManager
{
    /// <summary>
    /// "MACTIV" is matched against CODTAB_TB; changing it points this manager at other tabled rows.
    /// </summary>
    public ActiveIngredientManager() : base("MACTIV")
    {
    }
}
