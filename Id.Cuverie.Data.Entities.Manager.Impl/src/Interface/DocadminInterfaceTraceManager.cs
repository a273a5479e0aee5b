/*
 * Binds the generic manager base to the suidoc entity with a uint key, supplying only how that key
 * is read.
 */
using Id.Cuverie.Data.Entities.Manager.Interface;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Interface;

/// <summary>
/// Implémentation du manager <see cref="IDocadminInterfaceTraceManager"/>.
/// </summary>
public class DocadminInterfaceTraceManager
    : AbstractManager<suidoc, uint>
    , IDocadminInterfaceTraceManager
{
    /// <inheritdoc />
    public override uint GetKey(suidoc obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}
