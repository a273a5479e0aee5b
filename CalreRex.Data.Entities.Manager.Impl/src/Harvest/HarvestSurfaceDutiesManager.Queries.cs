using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest;

public partial class HarvestSurfaceDutiesManager
{
    /// <summary>
    /// The pdrvdgs columns in the order of the surface select lists united with them.
    /// </summary>
    private const string DutyColumns = "ANNEEV_XX, CODAPP_AP, CODFAM_FD, PTGMEX_MX, LIVREU_XX, DRTIER_SU, NUMENR_XX, CODCOM_CO, " +
        "CODCEP_CE, CODDEN_DM, CODSYS_XX, RECFPR_SU, RECDEN_SU, CNTPES_XX, CODRGL_RL, IDENTP_SU, IDENTR_SU, PSUR01_SU, PSUR02_SU, " +
        "PSUR03_SU, PSUR04_SU, PSUR05_SU, TIEEXB_SU, PSUEXB_SU, PSUEXD_SU, QTEEXB_SU, CODNOT_DG, RH_MOY, SRHQTS_XX";

    /// <summary>
    /// The surfaces of the year read through the given select list, whose columns fill the pdrvdgs
    /// columns by position: the empty first branch of the union names them. Surface rows carry
    /// surface record numbers, so the rows are not tracked, lest one fold into a duty with the same
    /// number.
    /// </summary>
    private static IQueryable<pdrvdgs> SurfacesAsDuties(IEfDal efDal, string year, string surfaceColumns)
    {
        return efDal.Context.Set<pdrvdgs>()
            .FromSqlRaw("SELECT " + DutyColumns + " FROM pdrvdgs WHERE 1 = 0 UNION ALL SELECT " + surfaceColumns + " FROM psurfac surface WHERE surface.ANNEEV_XX = {0}", year)
            .AsNoTracking();
    }

    /// <summary>
    /// Keeps the rows of the filter's harvesters (the sharing third TIEEXB_SU, which duty and
    /// surface rows both fill) and of its surface identifier. The rows carry no company, so the
    /// user's company rights cannot narrow them here.
    /// </summary>
    private IQueryable<pdrvdgs> AddFilterByContext(IQueryable<pdrvdgs> query, UserContext context, HarvestSurfaceDutiesFilter filter)
    {
        if (filter.Harvesters != null && filter.Harvesters.Count > 0)
            query = query.Where(x => filter.Harvesters.Contains(x.TIEEXB_SU));

        if (!string.IsNullOrEmpty(filter.SurfaceIdentifier))
            query = query.Where(x => x.IDENTP_SU == filter.SurfaceIdentifier);

        return query;
    }

    /// <summary>
    /// Breaks of the harvester consultation: the surface particularities PSUR01 to PSUR05 that have
    /// a table of values in ptabfic, in their order.
    /// </summary>
    private List<BreakCriterion> GetBreakCriteria(IEfDal efDal, HarvestSurfaceDutiesFilter filter, UserContext context)
    {
        var tables = efDal.Context.Set<ptabfic>().Where(x => x.CODTAB_GT.StartsWith("PSUR")).Select(x => x.CODTAB_GT).Distinct().ToList();
        return Enumerable.Range(1, 5).Where(i => tables.Contains("PSUR" + i.ToString("00")))
            .Select(i => BreakCriterion.CustomData1 + (i - 1)).ToList();
    }
}
