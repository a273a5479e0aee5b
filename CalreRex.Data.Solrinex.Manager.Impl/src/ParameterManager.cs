/*
 * Reads and updates gparam rows addressed by their CODPAR_PG code: lookups by exact code or by
 * prefix, typed readers that turn the VALEUR_PG text into bool, string, int or double with
 * fallbacks, and a counter that increments a row's value in SQL and returns the new value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Text;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ParameterManager : AbstractManager<gparam, uint>, IParameterManager
    {
        /// <summary>
        /// Prefix match on CODPAR_PG, so asking for AB returns codes such as AB and ABC.
        /// </summary>
        public async Task<IList<gparam>> GetAllParametres(ILanteNiaDal dal, string param)
        {
            return await ((IEfDal) dal).Context.Set<gparam>()
                .Where(x => x.CODPAR_PG.StartsWith(param))
                .Select(x => x)
                .ToListAsync();
        }

        public override uint GetKey(gparam obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// Exact code match; returns null when no row has that code, and the first row if several
        /// do.
        /// </summary>
        public async Task<gparam?> GetParametre(ILanteNiaDal dal, string param)
        {
            return await ((IEfDal) dal).Context.Set<gparam>()
                .Where(x => x.CODPAR_PG == param)
                .Select(x => x)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Looks the row up through GetByCode with a ParameterPk rather than through GetParametre.
        /// A missing row gives defaultValue, but once the row exists only O or 1 read as true, so a
        /// stored 0 gives false even when defaultValue is true.
        /// </summary>
        public async Task<bool> ReadBoolParameter(ILanteNiaDal dal, string name, bool defaultValue = false)
        {
            var param = await GetByCode(dal, new ParameterPk {Code = name}).GetObjectAsync();
            if (param == null) return defaultValue;
            return param.VALEUR_PG.EqualsAny(["O", "1"]);
        }

        /// <summary>
        /// Returns null both when the row is missing and when its value is null.
        /// </summary>
        public async Task<string?> ReadStringParameter(ILanteNiaDal dal, string param)
        {
            var p = await GetParametre(dal, param);
            return p?.VALEUR_PG;
        }

        /// <summary>
        /// Falls back to defaultValue when the row is missing and also when VALEUR_PG is not an
        /// int, e.g. 12 gives 12 but 12.5 gives defaultValue.
        /// </summary>
        public async Task<int?> ReadIntParameter(ILanteNiaDal dal, string param, int? defaultValue = null)
        {
            var p = await GetParametre(dal, param);
            if (p == null) return defaultValue;
            return int.TryParse(p.VALEUR_PG, out var value) ? value : defaultValue;
        }

        public async Task<double?> ReadDoubleParameter(ILanteNiaDal dal, string param, double? defaultValue = null)
        {
            var p = await GetParametre(dal, param);
            if (p == null) return defaultValue;
            // double.TryParse uses the current culture, so the decimal separator in the stored
            // text must match it.
            return double.TryParse(p.VALEUR_PG, out var value) ? value : defaultValue;
        }

        public async Task<decimal> GetNextId(ILanteNiaDal dal, string param)
        {
            var efDal = (IEfDal) dal;
            // Opens a transaction only when none is active, so the update and the read-back run
            // inside one transaction; under an outer transaction tx stays null and the caller
            // commits.
            await using var tx = efDal.Context.Database.CurrentTransaction == null
                ? await efDal.Context.Database.BeginTransactionAsync()
                : null;

            // Atomically increment the parameter value
            var sql = "UPDATE gparam SET VALEUR_PG=VALEUR_PG+1 WHERE CODPAR_PG=@p0";
            // The UPDATE increments the value inside the database in one statement; when the code
            // does not exist yet it changes zero rows, and that case is handled below.
            efDal.Context.Database.ExecuteSqlRaw(sql, param);

            // Read back the updated value
            var current = await GetByCode(dal, new ParameterPk {Code = param}).GetObjectAsync();
            // Reload is needed because GetByCode may return an instance already tracked by the
            // context, whose VALEUR_PG predates the SQL update.
            if (current != null) await efDal.Context.Entry(current).ReloadAsync();

            // A missing row is created with value 1, so the first call for a new code returns 1.
            if (current == null)
            {
                // Parameter doesn't exist yet, create it
                current = new gparam {CODPAR_PG = param, VALEUR_PG = "1"};
                await CreateAsync(dal, current);
            }

            // Commits only a transaction opened here; if an earlier step throws, disposing the
            // uncommitted tx rolls it back.
            if (tx != null) await tx.CommitAsync();

            // E.g. a row holding 41 becomes 42 after the update, and 42 is returned; text that is
            // not a number makes decimal.Parse throw FormatException.
            return decimal.Parse(current.VALEUR_PG);
        }
    }
}
