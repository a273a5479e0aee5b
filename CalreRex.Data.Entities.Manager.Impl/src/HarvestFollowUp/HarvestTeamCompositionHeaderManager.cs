/*
 * Reads harvest team compositions by pairing each pseqent header with its single latest pseqdet
 * detail and wrapping each pair in a HarvestTeamComposition. Both public lookups go through one
 * private composable query, so the header conditions and the latest-detail conditions run in the
 * database before any rows are loaded. The key of a header is NUMENR_XX, or 0 when the header is
 * null.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;

using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public class HarvestTeamCompositionHeaderManager: AbstractManager<pseqent, uint>, IHarvestTeamCompositionHeaderManager
{
    public override uint GetKey(pseqent? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// Returns the first composition whose header IDENTI_SE equals identifier, or null when none
    /// matches.
    /// </summary>
    public async Task<HarvestTeamComposition?> GetHarvestTeamComposition(ILanteNiaDal dal, string identifier)
    {
        var queryValues = GetBasicQuery(dal, new HarvestTeamCompositionFilter 
                                                          { 
                                                              Identifiers = [identifier] 
                                                          });
        
        return await queryValues.FirstOrDefaultAsync();
    }

    /// <summary>
    /// With every filter field unset, this returns each header that has at least one detail.
    /// </summary>
    public async Task<IEnumerable<HarvestTeamComposition>> GetAllHarvestTeamCompositions(ILanteNiaDal dal, HarvestTeamCompositionFilter filter)
    {
        return await GetBasicQuery(dal, filter).ToListAsync();
    }
    
    #region prive

    private IQueryable<HarvestTeamComposition> GetBasicQuery(ILanteNiaDal dal, HarvestTeamCompositionFilter? filter = null)
    {
        // The dal must be an IEfDal, because this cast throws InvalidCastException for any other
        // implementation.
        var ctx = ((IEfDal)dal).Context;
        
        var queryHeaders = ctx.Set<pseqent>();
        var queryDetails = ctx.Set<pseqdet>();
        
        // The correlated second from with Take(1) keeps only the newest detail per header, by
        // highest INSTAN_XX and then lowest NUMENR_XX. For example, details (INSTAN 5, NUMENR 12),
        // (5, 9) and (3, 4) keep NUMENR 9. Headers without any detail drop out.
        var headersWithDetails = from header in queryHeaders
                                from detail in queryDetails
                                    .Where(d => d.IDENTI_SE == header.IDENTI_SE)
                                    .OrderByDescending(d => d.INSTAN_XX)
                                    .ThenBy(d => d.NUMENR_XX)
                                    .Take(1)
                                select new { Header = header, LastDetail = detail };

        if (filter != null)
        {
            if (!string.IsNullOrEmpty(filter.Year))
                headersWithDetails = headersWithDetails.Where(h => h.Header.ANNEEV_XX.Equals(filter.Year));
            
            // A null or empty Identifiers list adds no restriction; it does not match nothing.
            if (filter.Identifiers != null && filter.Identifiers.Any())
                headersWithDetails = headersWithDetails.Where(h => filter.Identifiers.Contains(h.Header.IDENTI_SE));

            if (filter.IsActive != null)
                headersWithDetails = headersWithDetails.Where(h => h.Header.ACTIVE_XX == filter.IsActive.Value);

            // The team, user and date conditions test only the latest detail, so a header whose
            // older details match but whose newest does not is excluded.
            if (filter.Teams != null && filter.Teams.Any())
                headersWithDetails = headersWithDetails.Where(h => filter.Teams.Contains(h.LastDetail.CODEQU_EQ));
            
            if (!string.IsNullOrEmpty(filter.User))
                headersWithDetails = headersWithDetails.Where(h => h.LastDetail.CODUTI_UT.Equals(filter.User));
            
            // Both date bounds are inclusive.
            if (filter.FromDate.HasValue)
                headersWithDetails = headersWithDetails.Where(h => h.LastDetail.DATSUI_SE >= filter.FromDate.Value);

            if (filter.ToDate.HasValue)
                headersWithDetails = headersWithDetails.Where(h => h.LastDetail.DATSUI_SE <= filter.ToDate.Value);
        }
        
        // The projection comes after filtering, so the filters can use the raw header and detail
        // columns.
        return headersWithDetails.Select(x => new HarvestTeamComposition(x.Header, x.LastDetail));
    }
    
    #endregion
}
