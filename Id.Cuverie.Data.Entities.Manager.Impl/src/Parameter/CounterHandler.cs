/*
 * Hands out sequential numbers for movements, samples and inventories from paramcat counter rows,
 * one row per counter prefix, type and year. Each call increments the row in SQL and reads it back
 * through the paramcat manager. If no row exists, it creates one at 1. All of this runs in a
 * transaction opened here, unless the caller already has one open.
 */
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Parameter;

public class CounterHandler : ICounterHandler
{
    private readonly IParamcatManager manager;

    /// <summary>
    /// Within this code, instances are created only by ParamcatManager.GetCounterHandler, which
    /// passes itself in.
    /// </summary>
    internal CounterHandler(IParamcatManager manager)
    {
        this.manager = manager;
    }

    public async Task<string> GetNextMovement(ILanteNiaDal dal, string type, string year)
    {
        return await GetNext(dal, "CPT_M", "mouvements", type, year);
    }

    public async Task<string> GetNextNumech(ILanteNiaDal dal, string type, string year)
    {
        return await GetNext(dal, "CPT_E", "échantillons", type, year);
    }

    public async Task<string> GetNextNuminv(ILanteNiaDal dal, string type, string year)
    {
        return await GetNext(dal, "CPT_I", "inventaires", type, year);
    }

    private async Task<string> GetNext(ILanteNiaDal dal, string keyBase, string labelParam, string type, string year)
    {
        var efDal = (IEfDal)dal;
        // The key joins prefix, type and year, so "CPT_M" with type "A" and year "24" gives
        // "CPT_MA24", and every type and year has its own counter.
        var key = keyBase + type + year;
        // The increment and the read run in one transaction, so the row lock holds until the
        // value is read back.
        await using var tx = efDal.Context.Database.CurrentTransaction == null
            ? await efDal.Context.Database.BeginTransactionAsync()
            : null;

        var sql =
            $"UPDATE {nameof(paramcat)} SET {nameof(paramcat.VAMONE_PC)}={nameof(paramcat.VAMONE_PC)}+1 WHERE {nameof(paramcat.TYPCAT_PC)}=@p0 AND {nameof(paramcat.NUMERO_PC)}=@p1";
        // When the row does not exist yet, this update affects nothing, and the create branch
        // below starts the counter at 1.
        await efDal.Context.Database.ExecuteSqlRawAsync(sql, key, "01");

        var query = manager.GetByCode(dal, new ParamcatPk { Param = key, Index = "01" });
        var obj = await query.GetObjectAsync(CancellationToken.None);

        if (obj == null)
        {
            obj = new paramcat
            {
                TYPCAT_PC = key,
                NUMERO_PC = "01",
                LCOMBO_PC = "01",
                LIBCAT_PC = $"Compteur {labelParam} {year}",
                VAMONE_PC = 1.0
            };
            await manager.CreateAsync(dal, obj);
        }
        else
        {
            // The raw UPDATE bypasses change tracking, so an entity the context was already
            // tracking would keep its old value without this reload.
            await efDal.Context.Entry(obj).ReloadAsync(CancellationToken.None);
        }

        // When the caller supplied the transaction, tx is null and committing is left to the
        // caller.
        if (tx != null) await tx.CommitAsync();

        // Type "A", year "24" and counter 7 give "A  2400007"; a counter above 99999 yields more
        // than five digits.
        return type + year.PadLeft(4) + obj.VAMONE_PC.ToString("00000");
    }
}
