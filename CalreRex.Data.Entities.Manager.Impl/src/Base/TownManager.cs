/*
 * Manages pcommun town rows and answers lookups about towns through the EF context behind the
 * given DAL. It finds the region linked to a town and grape variety, the vintage group of each
 * plot for a year and list of towns, and the single grouping for one town, variety and year. Each
 * query casts the DAL to IEfDal, so the DAL passed in must be EF-backed.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

public class TownManager : AbstractManager<pcommun, uint>, ITownManager
{
    public override uint GetKey(pcommun obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    protected override string GetDefaultOrder()
    {
        return "it.ORDRES_XX, it.CODCOM_CO";
    }

    /// <summary>
    /// Returns the first region that has a pcommun_regions link matching both town and grape
    /// variety, with its links loaded, or null if none matches.
    /// </summary>
    public async Task<pregion?> GetDefaultRegion(ILanteNiaDal dal, string town, string grapeVariety)
    {
        var ret = await (dal as IEfDal)!.Context.Set<pregion>()
            .Include(o => o.pcommun_regions)
            .Where(x => x.pcommun_regions.Any(y => y.CODCOM_CO == town && y.CODCEP_CD == grapeVariety)).FirstOrDefaultAsync();
        return ret;
    }

    /// <summary>
    /// One result row of GetAllVintageGroups: a plot's variety and town with the group found for
    /// them.
    /// </summary>
    private struct GrapeTownVintageGroup
    {
        public string GrapeVariety { get; set; }
        public string Town { get; set; }
        public string VintageGroup { get; set; }
    }

    public async Task<VintageGroupLookup> GetAllVintageGroups(ILanteNiaDal dal, string year, IList<string> towns)
    {
        // Left-joins the year's plots in the given towns to presocomvaa on year, town and variety.
        // A plot with no grouping row still yields a row, whose VintageGroup is null.
        var x1 = await (from t1 in (dal as IEfDal)!.Context.Set<plot>()
            join t2 in (dal as IEfDal)!.Context.Set<presocomvaa>() on new
                    { year, towns = t1.town, variety = t1.grape_variety } equals
                new { year = t2.ANNEEV_XX!, towns = t2.CODCOM_CO!, variety = t2.CODCEP_CD } into tg
            from r in tg.DefaultIfEmpty()
            where t1.year == year && towns.Contains(t1.town!)
            select new GrapeTownVintageGroup
            {
                GrapeVariety = t1.grape_variety!,
                Town = t1.town!,
                VintageGroup = r!.GRPAPR_GR!
            }
        ).ToListAsync();

        var result = new VintageGroupLookup(year);

        // Add is called once per result row, so a town and variety pair shared by several plots is
        // passed more than once.
        x1.ForEach(x => result.Add(x.Town, x.GrapeVariety, x.VintageGroup));

        return result;
    }

    public async Task<string> GetDefaultVineyardGrouping(ILanteNiaDal dal, string town, string grapeVariety, string year)
    {
        var res = await (dal as IEfDal)!.Context.Set<presocomvaa>()
            .Where(x => x.CODCOM_CO == town && x.CODCEP_CD == grapeVariety && x.ANNEEV_XX == year)
            .Select(s => s.GRPAPR_GR).FirstOrDefaultAsync();

        // "##" is returned when no row matches or the matched group is null.
        return res ?? "##";
    }
}
