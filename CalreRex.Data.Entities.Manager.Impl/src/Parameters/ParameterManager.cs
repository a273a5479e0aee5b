/*
 * Looks up ppargen parameters by code. A row with an empty ANNEEV_XX holds the general value, and
 * a row for a given year overrides it. GetParameter picks one row. GetAllParameters collects rows
 * by code prefix. The Read methods convert VALEUR_PG of the row GetParameter picks, falling back
 * to the default when no row exists or parsing fails.
 */
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Core;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Parameters;

public class ParameterManager : AbstractManager<ppargen, uint>, IParameterManager
{
    public override uint GetKey(ppargen obj) => obj?.NUMENR_XX ?? 0;

    public async Task<ppargen> GetParameter(ILanteNiaDal dal, string param, string year = null)
    {
        var query = ((IEfDal)dal).Context.Set<ppargen>()
            .Where(x => x.CODPAR_PG == param);
        
        // Without a year, only the general row can match.
        if (string.IsNullOrEmpty(year))
            query = query.Where(x => x.ANNEEV_XX.Equals(""));
        else
        {
            query = query.Where(x => x.ANNEEV_XX.Equals(year) || x.ANNEEV_XX.Equals(""));
            // An empty string sorts before any other, so descending order puts a year row ahead of
            // the general one. With year "2023", the "2023" row wins, and the general row is the
            // fallback.
            query = query.OrderByDescending(x => x.ANNEEV_XX);
        }

        return await query.Select(x => x).FirstOrDefaultAsync();
    }

    public async Task<IList<ppargen>> GetAllParameters(ILanteNiaDal dal, string param, string year = null)
    {
        var q = ((IEfDal)dal).Context.Set<ppargen>();
        List<ppargen> result;
        
        // The code is matched as a prefix, so "ABC" also returns "ABC1" and "ABCX".
        if (string.IsNullOrEmpty(year))
            result = await q.Where(x => x.CODPAR_PG.StartsWith(param))
                .Where(x => x.ANNEEV_XX.Equals(""))
                .ToListAsync();
        else
        {
            result = new List<ppargen>();
            result.AddRange(await q.Where(x => x.CODPAR_PG.StartsWith(param) && x.ANNEEV_XX.Equals(year))
                .ToListAsync());

            // General rows are added after the year rows, except for codes that already have a
            // year row. With a year row for P1 and general rows P1 and P2, the result is P1 (year)
            // then P2 (general).
            var gen = q.Where(x => x.CODPAR_PG.StartsWith(param))
                .Where(x => x.ANNEEV_XX.Equals(""));
            if (result?.Count > 0)
            {
                var codes = result.Select(x => x.CODPAR_PG).ToList();
                gen = gen.Where(x => !codes.Contains(x.CODPAR_PG));
            }

            result.AddRange(await gen.ToListAsync());
        }
        
        return result;
    }
    
    public async Task<string> ReadStringParameter(ILanteNiaDal dal, string param, string defaultValue = null, string year = null)
    {
        var p = await GetParameter(dal, param, year);
        return p == null ? defaultValue : p.VALEUR_PG;
    }

    public async Task<bool> ReadBoolParameter(ILanteNiaDal dal, string param, bool defaultValue = false, string year = null)
    {
        var p = await GetParameter(dal, param, year);
        // Only the exact value "1" reads as true. Any other stored value is false.
        return p == null ? defaultValue : p.VALEUR_PG.Equals("1");
    }

    public async Task<int?> ReadIntParameter(ILanteNiaDal dal, string param, int? defaultValue = null, string year = null)
    {
        var p = await GetParameter(dal, param, year);
        // A value that is not an integer, such as "abc", returns the default rather than throwing.
        return p == null ? defaultValue : int.TryParse(p.VALEUR_PG, out var i) ? i : defaultValue;
    }

    public async Task<double?> ReadDoubleParameter(ILanteNiaDal dal, string param, double? defaultValue = null, string year = null)
    {
        var p = await GetParameter(dal, param, year);
        // Parsing uses the current culture's number format.
        return p == null ? defaultValue : double.TryParse(p.VALEUR_PG, out var d) ? d : defaultValue;
    }
}
