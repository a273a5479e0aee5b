/*
 * Finds how to convert between two article codes by reading one partcnv row that links them in
 * either direction. The stored factor is used as it is when the row runs src to dst, and inverted
 * when the row is stored reversed.
 */
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Articles;

public class ArticleConversionManager : AbstractManager<partcnv, uint>, IArticleConversionManager
{
    public async Task<ArticleConversionParameter?> GetConversionParameters(ILanteNiaDal? dal,
        string src, string dst)
    {
        var ret = await ((IEfDal) dal!).Context.Set<partcnv>().FirstOrDefaultAsync(x =>
            (x.CODART_AR_SRC == src && x.CODART_AR_DST == dst) ||
            (x.CODART_AR_SRC == dst && x.CODART_AR_DST == src));

        // No row links the two codes in either direction, so the caller gets null rather than a
        // factor.
        if (ret == null)
            return null;

        // Reciprocal used for a reversed row: a stored factor of 4 gives 0.25. A null stored
        // factor yields 0.
        var conv = 1 / ret.VCNVERS_VC ?? 0;

        return new ArticleConversionParameter
        {
            IsConverted = ret.CODART_AR_SRC != src,
            Conv = ret.CODART_AR_SRC == src ? ret.VCNVERS_VC ?? 0 : conv
        };
    }

    public override uint GetKey(partcnv? obj) => obj?.NUMENR_XX ?? 0;
}
