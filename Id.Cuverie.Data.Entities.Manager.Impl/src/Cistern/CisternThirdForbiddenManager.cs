using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour les interdits de citernes: tiecitint.
/// </summary>
public class CisternThirdForbiddenManager : AbstractManager<tiecitint, uint>, ICisternThirdForbiddenManager
{
    /// <summary>
    /// Forbidden links are keyed by NUMENR_XX; a null entity gives key 0.
    /// </summary>
    public override uint GetKey(tiecitint? obj) => obj?.NUMENR_XX ?? 0;
}
