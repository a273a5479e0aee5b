/*
 * Binds the generic manager base to the invcuve entity with a uint key, supplying only how that
 * key is read.
 */
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Inventory;

/// <summary>
/// Implémentation du manager <see cref="IInventoryHeaderManager"/>.
/// </summary>
public class InventoryHeaderManager
    : AbstractManager<invcuve , uint>
    , IInventoryHeaderManager
{
    /// <inheritdoc />
    public override uint GetKey(invcuve obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}
