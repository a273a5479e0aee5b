/*
 * Builds a list of distinct sample and movement-line references that match a tank and product. A
 * movement number, when given, can supply the tank or product code that the filter leaves empty. A
 * number starting with 'E' is looked up as a sample header, and any other number as a movement
 * line. Matching sample headers then give "number/00" entries and matching movement lines give
 * "movement/operation" entries, and the two sets are merged without duplicates.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Analysis
{
    public class AnalysisFinder
    {
        private readonly IDalCuverie dal;

        public AnalysisFinder(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task<IList<string>> GetAllSampleAnalysisCode(SampleAnalysisFilter filters)
        {
            var results = new List<string>();
            // With a null filter no query runs and the result is an empty list.
            if (filters != null)
            {
                var tankCode = string.IsNullOrEmpty(filters.TankCode) ? null : filters.TankCode;
                var productCode = string.IsNullOrEmpty(filters.ProductCode) ? null : filters.ProductCode;

                // Codes that the caller set explicitly always win over codes taken from the
                // movement number, because each one is replaced only while it is still empty.
                if (!string.IsNullOrEmpty(filters.MovementNumber))
                {
                    if (filters.MovementNumber[0] == 'E')
                    {
                        var sampleManager = ManagerFactory.GetManager<ISampleHeaderManager>();
                        var entity = await sampleManager.GetByCode(dal.Dal, new SampleHeaderPk { Identifier = filters.MovementNumber }).GetObjectAsync();
                        if (entity != null)
                        {
                            tankCode = string.IsNullOrEmpty(tankCode) ? entity.CODCUV_CU : tankCode;
                            productCode = string.IsNullOrEmpty(productCode) ? entity.CODPRO_PR : productCode;
                        }
                    }
                    else
                    {
                        var mvtlineManager = ManagerFactory.GetManager<IMovementLineManager>();
                        if (string.IsNullOrEmpty(filters.OperationNumber))
                        {
                            // This writes the default back into the caller's filter object, so the
                            // caller sees "01" after the call.
                            filters.OperationNumber = "01";
                        }
                        var ololineOptions = new FindOptions();
                        ololineOptions
                            .Where(Criteria.Equals(MvtligFields.NUMMVT_MV, filters.MovementNumber))
                            .And(Criteria.Equals(MvtligFields.NUMOPE_MO, filters.OperationNumber));
                        // Only the first matching movement line is used to fill in the tank and
                        // product codes.
                        var entity = await mvtlineManager.GetQuery(dal.Dal, ololineOptions).FirstOrDefaultAsync();
                        if (entity != null)
                        {
                            tankCode = string.IsNullOrEmpty(tankCode) ? entity.CODDES_ML : tankCode;
                            productCode = string.IsNullOrEmpty(productCode) ? entity.PRODES_ML : productCode;
                        }
                    }
                }

                // SAMPLES
                var sampleOptions = new FindOptions();
                var sampleManagerI = ManagerFactory.GetManager<ISampleHeaderManager>();
                // When neither code is known, no criterion is added here, so this query is not
                // narrowed by tank or product.
                if (!string.IsNullOrEmpty(tankCode))
                {
                    sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODCUV_CU, tankCode));
                }
                if (!string.IsNullOrEmpty(productCode))
                {
                    sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODPRO_PR, productCode));
                }
                // Sample headers have no operation number, so a fixed "/00" suffix is used. For
                // example, sample number 123 becomes "123/00".
                results.AddRange(await sampleManagerI.GetQuery(dal.Dal, sampleOptions)
                    .Select<string>(x => x.NUMECH_AE + "/00")
                    .ToListAsync());

                var mvtOptions = new FindOptions();
                var mvtlineManagerI = ManagerFactory.GetManager<IMovementLineManager>();
                if (!string.IsNullOrEmpty(tankCode))
                {
                    mvtOptions.AddCriterion(Criteria.Equals(MvtligFields.CODDES_ML, tankCode));
                }
                if (!string.IsNullOrEmpty(productCode))
                {
                    mvtOptions.AddCriterion(Criteria.Equals(MvtligFields.PRODES_ML, productCode));
                }
                results.AddRange(await mvtlineManagerI.GetQuery(dal.Dal, mvtOptions)
                    .Select<string>(x => x.NUMMVT_MV + "/" + x.NUMOPE_MO)
                    .ToListAsync());
            }
            // Duplicates are removed across both sources before the list is returned.
            return results.Distinct().ToList();
        }
    }
}
