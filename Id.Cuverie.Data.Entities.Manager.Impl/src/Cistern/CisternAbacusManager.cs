using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour les abaques de citernes: citabaq.
/// </summary>
public class CisternAbacusManager : AbstractManager<citabaq, uint>, ICisternAbacusManager
{
    /// <summary>
    /// Abacus rows are keyed by NUMENR_XX; a null row maps to 0.
    /// </summary>
    public override uint GetKey(citabaq? obj) => obj?.NUMENR_XX ?? 0;
}
