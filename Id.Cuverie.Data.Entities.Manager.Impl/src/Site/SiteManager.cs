/*
 * Manages site rows through the shared Entity Framework manager base and adds a lookup that pairs
 * a site with its third-party row. GetSiteDetail runs up to two queries on the context of the
 * given data access object. The first finds the site by code, and the second finds the tiers row
 * that shares its CODTIE_TI.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.site, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using BriroDor.EntityFramework.Core.Base;
using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Site
{
    public class SiteManager : AbstractEf, ISiteManager
    {
        public override uint GetKey(site? obj)
        {
            return obj != null ? obj.NUMENR_XX : 0;
        }



        /// <summary>
        /// Loads the site and the third party it belongs to (CODTIE_TI); either is null when no row
        /// matches.
        /// </summary>
        public async Task<SiteDetail> GetSiteDetail(ILanteNiaDal dal, string siteId)
        {
            // The cast assumes dal is an IEfDal; any other implementation gives null here, and the
            // next line then throws a NullReferenceException.
            var context = (dal as IEfDal).Context;
            var siteData = await context.Set<site>().FirstOrDefaultAsync(s => s.CODSIT_SE == siteId);
            // When no site matched, the second query is skipped, so Tiers is null without another
            // round trip.
            var thirdData = siteData == null ? null : await context.Set<tiers>().FirstOrDefaultAsync(t => t.CODTIE_TI == siteData.CODTIE_TI);

            return new SiteDetail { Site = siteData, Tiers = thirdData };
        }

        protected override string GetDefaultOrder()
        {
            // Sorts by ORDRES_XX, with CODSIT_SE breaking ties.
            return "it.ORDRES_XX, it.CODSIT_SE";
        }

    }
}
