using Id.Cuverie.Data.Entities.Manager.Base;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les informations supplementaires avec champs personnalisés: fichcpl.
/// </summary>
public class FurtherInformationsManager : AbstractManager<fichcpl, uint>, IFurtherInformationsManager
{
    /// <summary>
    /// Keyed by NUMENR_XX like the other managers; null input yields 0, not an exception.
    /// </summary>
    public override uint GetKey(fichcpl? obj) => obj?.NUMENR_XX ?? 0;
}
