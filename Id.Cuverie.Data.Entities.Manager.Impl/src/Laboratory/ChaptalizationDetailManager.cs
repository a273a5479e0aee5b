/*
 * Binds the generic manager base to the chaptad entity with a uint key, supplying only how that
 * key is read.
 */
using Id.Cuverie.Data.Entities.Manager.Laboratory;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Laboratory;

/// <summary>
/// Implémentation du manager <see cref="IChaptalizationDetailManager"/>.
/// </summary>
public class ChaptalizationDetailManager
    : AbstractManager<chaptad , uint>
    , IChaptalizationDetailManager
{
    /// <inheritdoc />
    public override uint GetKey(chaptad obj)
    {
        // Reads NUMENR_XX as the key; a null entity yields key 0.
        return (obj?.NUMENR_XX).GetValueOrDefault();
    }
}
