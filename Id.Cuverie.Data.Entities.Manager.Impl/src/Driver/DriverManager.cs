/*
 * Binds the generic manager base to the chauff entity with a uint key, supplying only how that key
 * is read.
 */
using Id.Cuverie.Data.Entities.Manager.Driver;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Driver;

/// <summary>
/// Implémentation du manager <see cref="IDriverManager"/>.
/// </summary>
public class DriverManager
    : AbstractManager<chauff , uint>
    , IDriverManager
{
    /// <inheritdoc />
    public override uint GetKey(chauff obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}
