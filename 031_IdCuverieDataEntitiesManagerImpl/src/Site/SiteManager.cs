using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.site, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Utils;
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
        /// Builds counts for one site. Each count is a separate query, so the figures may not agree
        /// if data changes between them.
        /// </summary>
        public async Task<SiteDetail> GetSiteDetail(ILanteNiaDal dal, string siteId)
        {
            var set = (dal as IEfDal).Context.Set<chai>()
                                        .Where(chai => chai.CODSIT_CH.Equals(siteId));
            var chaiCount = await set.CountAsync();

            // Storage places with LIEDIV_LI set; this count is assigned to ChaiIndivCount.
            set = (dal as IEfDal).Context.Set<chai>()
                                        .Where(chai => chai.CODSIT_CH.Equals(siteId)
                                                        && chai.LIEDIV_LI) ;
            var chaiLieDivCount = await set.CountAsync();

            // Storage places without LIEDIV_LI; this count is assigned to ChaiCollecCount.
            set = (dal as IEfDal).Context.Set<chai>()
                                        .Where(chai => chai.CODSIT_CH.Equals(siteId)
                                                        && !chai.LIEDIV_LI);
            var chaiLieIndivCount = await set.CountAsync();

            set = (dal as IEfDal).Context.Set<chai>()
                                        .Where(chai => chai.CODSIT_CH.Equals(siteId)
                                                        && chai.EXPCOV_LI);
                var chaiExpCount = await set.CountAsync();

            // Tanks are counted through their chai row; a tank whose CODCHA_CH matches no chai is
            // left out.
            var cuveSet = (dal as IEfDal).Context.Set<cuve>()
                                        .Join((dal as IEfDal).Context.Set<chai>(),
                                            cuv => cuv.CODCHA_CH,
                                            chai => chai.CODCHA_CH,
                                            (cuv, chai) => new { cuv, chai })
                                        .Where(invCuvCham => invCuvCham.chai.CODSIT_CH.Equals(siteId))
                                        .Select(invCuvCham => invCuvCham.cuv);

            var cuveCount = await cuveSet.CountAsync();

           return new SiteDetail()
            {
                TotalCount = chaiCount,
                ChaiIndivCount = chaiLieDivCount,
                ChaiCollecCount = chaiLieIndivCount,
                ChaiExportCount = chaiExpCount,
                TankCount = cuveCount,
                SiteId = siteId
            };
        }

 

        /// <summary>
        /// Dynamic order string: ORDRES_XX first, then CODSIT_SE.
        /// </summary>
        protected override string GetDefaultOrder()
        {
            return "it.ORDRES_XX, it.CODSIT_SE";
        }

    }
}
