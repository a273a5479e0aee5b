using Id.Cuverie.Data.Entities.Manager.Assembly;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Assembly;

/// <summary>
///     Gestionnaire pour les opérations d'assemblage détails: assembd.
/// </summary>
public class AssemblyDetailManager : AbstractManager<assembd, uint>, IAssemblyDetailManager
{
    /// <summary>
    /// Detail rows are keyed by NUMENR_XX; a null entity gives key 0 instead of throwing.
    /// </summary>
    public override uint GetKey(assembd? obj) => obj?.NUMENR_XX ?? 0;
}
