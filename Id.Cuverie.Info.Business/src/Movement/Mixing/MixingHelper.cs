/*
 * Reads the mixing project detail lines of one tank to answer two questions: how much volume is
 * still left on them, and whether any of them is still open. Both methods select lines by tank
 * code and by LMXTRM_XD differing from MappingTools.BoolToString(true). IsInMixing returns false
 * straight away when the tenant's MixingProjects module is off.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.MixingProjects;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using BriroDor.Base;

using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Info.Business.Movement.Mixing
{
    public class MixingHelper
    {
        private readonly IDalCuverie dal;

        public MixingHelper(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task<decimal> GetProductionVolume(string tank)
        {
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(MixtiondFields.CODCUV_CU, tank));
            findOptions.AddCriterion(Criteria.Different(MixtiondFields.LMXTRM_XD, MappingTools.BoolToString(true)));
            findOptions.AddToOrderBy([MixtiondFields.CODCUV_CU, MixtiondFields.CATMIX_PR, MixtiondFields.CODPRO_PR, MixtiondFields.LOTMIX_XE]);

            var lines = await ManagerFactory.GetManager<IMixingProjectDetailManager>()
                    .GetAllAsync(dal.Dal, findOptions);
            // Only positive VOLUME_XD minus VOLTRA_XD differences are added. A line that has
            // transferred more than its volume adds nothing rather than lowering the total, so
            // lines (100, 30) and (20, 50) give 70.
            decimal total = 0.0M;
            foreach (mixtiond line in lines)
            {
                var diff = (decimal)line.VOLUME_XD - (decimal)line.VOLTRA_XD;
                if (diff > 0.0M)
                {
                    total += diff;
                }
            }
            return total;
        }

        public async Task<bool> IsInMixing(string tank)
        {
            var info = await ModulesManager.GetInstance(dal.Tenant);
            if (!info.Modules.MixingProjects)
            {
                return false;
            }
            IMixingProjectDetailManager manager = ManagerFactory.GetManager<IMixingProjectDetailManager>();
            var detailsOptions = new FindOptions();

            detailsOptions.Where(Criteria.Equals(MixtiondFields.CODCUV_CU, tank))
                .And(Criteria.Different(MixtiondFields.LMXTRM_XD, MappingTools.BoolToString(true)));

            // The result is true as soon as one matching line exists, whatever its remaining
            // volume.
            return await manager.CheckIfExistsAsync(dal.Dal, detailsOptions);
        }
    }
}
