/*
 * Reads per-tank sample records while keeping the user within the sites they may access. Single
 * reads check the tank's site before the base access check. List reads join the sample query to a
 * tank query already filtered by authorized sites, so samples of tanks on other sites are dropped.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Sample;
using Id.Common.Query;
using BriroDor.Base;
using Id.Service.Base;

using System;
using System.Collections.Generic;

namespace Id.Cuverie.Info.Business.Sample
{
    public class TankLastSampleReader : BasicDataReader<TankSampleInfo, anacuve, uint>
    {
        public TankLastSampleReader(IDalCuverie dal) : base(dal)
        {
        }

        protected override async Task CheckDataAccess(TankSampleInfo data, CancellationToken cancellationToken = default)
        {
            var reader = new SiteRightsEvaluator(dal as IDalCuverie);
            // The tank is loaded only when the user has a site restriction, which saves a query
            // otherwise.
            if (await reader.HasRestriction())
            {
                var cuveManager = ManagerFactory.GetManager<ITankManager>();
                var cuveData = await cuveManager.GetByCode(dal.Dal,new TankPk { Code = data.TankCode}).GetObjectAsync();
                await reader.CheckSiteAuthorized(cuveData.CODSIT_SE);
            }
            await base.CheckDataAccess(data);
        }

        protected override async Task<IList<anacuve>> DoGetAll(IManager<anacuve, uint> manager, FindOptions options, CancellationToken cancellationToken = default)
        {
            var tankRight = new SiteRightsEvaluator(dal as IDalCuverie);
            FindOptions tanksOptions = new FindOptions();
            await tankRight.AddSitesFilter(tanksOptions, CuveFields.CODSIT_SE);
            var tanks = ManagerFactory.GetManager<ITankManager>().GetQuery(dal.Dal, tanksOptions);
            // The join keeps only the sample side, so the result type stays anacuve while the tank
            // query acts purely as a filter on CODCUV_CU.
            return await manager.GetQuery(dal.Dal, options).Join(tanks, s => s.CODCUV_CU, t => t.CODCUV_CU, (s, t) => s).ReadOnly().ToListAsync();
        }

    }
}
