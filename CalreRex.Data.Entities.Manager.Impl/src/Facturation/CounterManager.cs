using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Storage;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation;

public class CounterManager : AbstractManager<pcptfac, uint>, ICounterManager
{
    /// <summary>
    /// Incrémente atomiquement le compteur pour le type et l'année donnés.
    /// Le UPDATE SQL est exécuté immédiatement (atomique côté DB), puis la valeur
    /// résultante est relue depuis la base.
    /// </summary>
    public async Task<decimal> GetNextId(ILanteNiaDal dal, string codeType, string year)
    {
        // The cast assumes an Entity Framework backed data layer; any other implementation throws
        // InvalidCastException here.
        IEfDal efDal = (IEfDal)dal;

        // Keep the increment and the read in one transaction so the row lock holds until the value is read
        await using IDbContextTransaction? transaction = efDal.Context.Database.CurrentTransaction == null
            ? await efDal.Context.Database.BeginTransactionAsync()
            : null;

        // Atomic increment done directly by the DB without a prior full-row fetch
        await efDal.Context.Database.ExecuteSqlRawAsync(
            "UPDATE pcptfac SET VALCPT_CF=VALCPT_CF+1 WHERE CODTYP_TC=@p0 AND ANNEEV_XX=@p1",
            codeType, year);

        // Retrieve the incremented counter value
        pcptfac? counter = GetByCode(dal, new CounterPk { Code = codeType, Year = year });
        // The UPDATE matches no row when the type and year have no counter, so nothing was
        // incremented.
        if (counter == null)
        {
            throw new DataException($"Aucun compteur n'est disponible pour le type {codeType} et l'année {year}");
        }

        // Reload the entity to ensure fresh data from the database
        EntityEntry<pcptfac> entry = efDal.Context.Entry(counter);
        // The UPDATE bypasses the change tracker, so an already tracked entity may hold the old
        // value until reloaded.
        await entry.ReloadAsync();

        decimal value = counter.VALCPT_CF;
        if (transaction != null)
        {
            await transaction.CommitAsync();
        }

        return value;
    }

    public override uint GetKey(pcptfac obj) => obj?.NUMENR_XX ?? 0;
}
