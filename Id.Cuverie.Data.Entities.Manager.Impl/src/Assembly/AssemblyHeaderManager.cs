using Id.Cuverie.Data.Entities.Manager.Assembly;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Assembly;

/// <summary>
///     Gestionnaire pour les opérations d'assemblage entêtes: assembe.
/// </summary>
public class AssemblyHeaderManager : AbstractManager<assembe, uint>, IAssemblyHeaderManager
{
    /// <summary>
    /// Headers use the same key rule: NUMENR_XX, or 0 when the header is null.
    /// </summary>
    public override uint GetKey(assembe? obj) => obj?.NUMENR_XX ?? 0;
}
