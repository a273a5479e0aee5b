/*
 * Binds the generic manager base to the chaptae entity with a uint key, supplying only how that
 * key is read.
 */
using Id.Cuverie.Data.Entities.Manager.Laboratory;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Laboratory;

/// <summary>
/// Implémentation du manager <see cref="IChaptalizationHeaderManager"/>.
/// </summary>
public class ChaptalizationHeaderManager
    : AbstractManager<chaptae , uint>
    , IChaptalizationHeaderManager
{
    /// <inheritdoc />
    public override uint GetKey(chaptae obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}
