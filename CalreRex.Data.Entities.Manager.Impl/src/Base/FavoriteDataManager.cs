/*
 * Manages favorite rows (pfavdon) and adds a direct lookup that returns the favorite codes one
 * user has stored for one data type.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pfavdon">Data Favorites</see>.
/// </summary>
public class FavoriteDataManager : AbstractManager<pfavdon, uint>, IFavoriteDataManager
{
    /// <see cref="IFavoriteDataManager.GetFavorites"/>
    public async Task<IList<string>> GetFavorites(ILanteNiaDal dal, string user, string type)
    {
        // Filters on both user (CODUTI_UT) and type (TYPDON_FD) and projects only CODDON_FD, so
        // the result is a list of codes. It is empty when nothing matches. The cast throws if dal
        // is not an IEfDal.
        return await ((IEfDal)dal).Context.Set<pfavdon>().Where(fav => fav.CODUTI_UT.Equals(user) && fav.TYPDON_FD.Equals(type))
            .Select(fav => fav.CODDON_FD).ToListAsync();
    }

    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pfavdon? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}
