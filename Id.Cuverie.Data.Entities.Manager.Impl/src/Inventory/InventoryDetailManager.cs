/*
 * Binds the generic manager base to the invcuvd entity with a uint key, supplying only how that
 * key is read.
 */
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Inventory;

/// <summary>
/// Implémentation du manager <see cref="IInventoryDetailManager"/>.
/// </summary>
public class InventoryDetailManager
    : AbstractManager<invcuvd , uint>
    , IInventoryDetailManager
{
    /// <inheritdoc />
    public override uint GetKey(invcuvd obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}
