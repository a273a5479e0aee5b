/*
 * Rebuilds the stored analysis summaries for tanks and products from their samples. Each update
 * first deletes the existing summary rows and then selects sample headers of type "E" for the tank
 * or product. Unless the tenant parameter allows external labs, only headers with an empty lab
 * code are selected. A "STAD$" row is taken from the status of the first header in the sort order.
 * Then one row is kept per analysis code from the sample details. UpdateAnalysis applies this to
 * lists of codes, doing all tanks first and then all products, one after another.
 */
using System.Collections.Generic;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Analysis
{
    public class AnalysisHandler
    {
        private readonly IDalCuverie dal;

        public AnalysisHandler(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// The old rows are deleted before any check, so a tank with zero or negative volume, or a
        /// tank with no matching samples, ends up with no summary rows at all.
        /// </summary>
        public async Task UpdateTankAnalysis(cuve tank)
        {
            var anacuveManager = ManagerFactory.GetManager<ITankSampleManager>();

            // Supprimer les anciennes analyses du bac
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(AnacuveFields.CODCUV_CU, tank.CODCUV_CU));
            await anacuveManager.DeleteAllAsync(dal.Dal, options);

            if (tank.VOLUME_CU <= 0)
            {
                return;
            }

            List<anacuve> result = new List<anacuve>();

            bool useSampleFromExternalLabs = await ParametersHandler.GetInstance(dal.Tenant).UseSampleFromExternalLabs();

            // Recalculer les analyses du bac
            var sampleOptions = new FindOptions();
            sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODCUV_CU, tank.CODCUV_CU));
            sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODPRO_PR, tank.CODPRO_PR));
            sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.TYPECH_AE, "E"));            
            if (!useSampleFromExternalLabs)
            {
                sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODLAB_AE, string.Empty));
            }
            // The headers are sorted by creation date, then time, then number. The first header in
            // this order supplies the status row.
            sampleOptions.AddToOrderBy(
                new SortInstruction(AnaecheFields.DATCRE_AE, true),
                new SortInstruction(AnaecheFields.HEUCRE_AE, true),
                new SortInstruction(AnaecheFields.NUMECH_AE, true)
            );
            var entities = await ManagerFactory.GetManager<ISampleHeaderManager>().GetAllAsync(this.dal.Dal, sampleOptions);
            if (entities == null || entities.Count == 0)
            {
                return;
            }
            
            var lastEntity = entities.FirstOrDefault();
            if (lastEntity != null)
            {
                var status = lastEntity.CODSTA_ST;
                if (!string.IsNullOrEmpty(status))
                {
                    // The status row uses the fixed analysis code "STAD$" and takes its date from
                    // the sample's creation date. It is skipped when the status is empty.
                    anacuve anacuve = new anacuve
                    {
                        CODCUV_CU = tank.CODCUV_CU,
                        CODANA_AT = "STAD$",
                        NUMECH_AE = lastEntity.NUMECH_AE,
                        DATANA_AD = lastEntity.DATCRE_AE,
                        VALANA_AD = status,
                    };
                    result.Add(anacuve);
                }
            }

            var sampleDetailOptions = new FindOptions();
            // Details are read for all the selected samples at once, leaving out rows whose value
            // is an empty string.
            sampleDetailOptions.AddCriterion(Criteria.In(AnaechdFields.NUMECH_AE, entities.Select(x => x.NUMECH_AE)));
            sampleDetailOptions.AddCriterion(Criteria.Not(Criteria.Equals(AnaechdFields.VALANA_AD, string.Empty)));
            // Sorting by analysis code first keeps rows with the same code next to each other.
            // Date, then sample number, decide which row of each code comes first.
            sampleDetailOptions.AddToOrderBy(
                new SortInstruction(AnaechdFields.CODANA_AT, true),
                new SortInstruction(AnaechdFields.DATANA_AD, true),
                new SortInstruction(AnaechdFields.NUMECH_AE, true)
            );
            var entitiesDetail = await ManagerFactory.GetManager<ISampleDetailManager>().GetAllAsync(this.dal.Dal, sampleDetailOptions);
            string previousAnalyze = null;
            foreach (var entity in entitiesDetail)
            {
                // Only the first row of each analysis code is kept. For example, rows (PH, s1),
                // (PH, s2), (SO2, s1) give one PH row from s1 and one SO2 row from s1.
                if (!string.Equals(previousAnalyze, entity.CODANA_AT))
                {
                    previousAnalyze = entity.CODANA_AT;
                    anacuve anacuve = new anacuve
                    {
                        CODCUV_CU = tank.CODCUV_CU,
                        CODANA_AT = entity.CODANA_AT,
                        NUMECH_AE = entity.NUMECH_AE,
                        DATANA_AD = entity.DATANA_AD,
                        VALANA_AD = entity.VALANA_AD,
                    };
                    result.Add(anacuve);
                }
            }

            // All rebuilt rows for the tank are written in a single call.
            await anacuveManager.CreateAllAsync(dal.Dal, result);
        }

        /// <summary>
        /// Unlike the tank version, this method has no volume check and does not return early. It
        /// always reaches the create call, even with an empty list.
        /// </summary>
        public async Task UpdateProductAnalysis(string codeProduct)
        {
            // Supprimer les anciennes analyses du produit
            var anaechdManager = ManagerFactory.GetManager<ISampleDetailManager>();
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(AnaprodFields.CODPRO_PR, codeProduct));
        
            var anaprodManager = ManagerFactory.GetManager<ISampleProductManager>();
            await anaprodManager.DeleteAllAsync(dal.Dal, options);

            bool useSampleFromExternalLabs = await ParametersHandler.GetInstance(dal.Tenant).UseSampleFromExternalLabs();

            // Recalculer les analyses du produit
            var sampleOptions = new FindOptions();
            sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODPRO_PR, codeProduct));
            sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.TYPECH_AE, "E"));            
            if (!useSampleFromExternalLabs)
            {
                sampleOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODLAB_AE, string.Empty));
            }
            sampleOptions.AddToOrderBy(
                new SortInstruction(AnaecheFields.DATCRE_AE, true),
                new SortInstruction(AnaecheFields.HEUCRE_AE, true),
                new SortInstruction(AnaecheFields.NUMECH_AE, true)
            );
            var entities = await ManagerFactory.GetManager<ISampleHeaderManager>().GetAllAsync(this.dal.Dal, sampleOptions);
            IList<anaprod> listAnaprod = new List<anaprod>();
            
            var lastEntity = entities.FirstOrDefault();
            if (lastEntity != null)
            {
                var status = lastEntity.CODSTA_ST;
                if (!string.IsNullOrEmpty(status))
                {
                    anaprod anaprod = new anaprod
                    {
                        CODPRO_PR = codeProduct,
                        CODANA_AT = "STAD$",
                        NUMECH_AE = lastEntity.NUMECH_AE,
                        DATANA_AD = lastEntity.DATCRE_AE,
                        VALANA_AD = status,
                    };
                    listAnaprod.Add(anaprod);
                }
            }

            // The detail query runs only when at least one header was found, so the In criterion
            // never gets an empty set.
            if (entities.Count > 0)
            {
                var sampleDetailOptions = new FindOptions();
                sampleDetailOptions.AddCriterion(Criteria.In(AnaechdFields.NUMECH_AE, entities.Select(x => x.NUMECH_AE)));
                sampleDetailOptions.AddCriterion(Criteria.Not(Criteria.Equals(AnaechdFields.VALANA_AD, string.Empty)));
                sampleDetailOptions.AddToOrderBy(
                    new SortInstruction(AnaechdFields.CODANA_AT, true),
                    new SortInstruction(AnaechdFields.DATANA_AD, true),
                    new SortInstruction(AnaechdFields.NUMECH_AE, true)
                );
                var  entitiesDetail = await anaechdManager.GetAllAsync(this.dal.Dal, sampleDetailOptions);
                string previousAnalyze = null;
                foreach (var entity in entitiesDetail)
                {
                    // Same first-row-per-analysis-code rule as in UpdateTankAnalysis, which relies
                    // on the same sort order.
                    if (!string.Equals(previousAnalyze, entity.CODANA_AT))
                    {
                        previousAnalyze = entity.CODANA_AT;
                        anaprod anaprod = new anaprod
                        {
                            CODPRO_PR = codeProduct,
                            CODANA_AT = entity.CODANA_AT,
                            NUMECH_AE = entity.NUMECH_AE,
                            DATANA_AD = entity.DATANA_AD,
                            VALANA_AD = entity.VALANA_AD.Trim(),
                        };
                        listAnaprod.Add(anaprod);
                    }
                }
            }
            
            await anaprodManager.CreateAllAsync(dal.Dal, listAnaprod);
        }

        /// <summary>
        /// Codes that match no tank or no product are simply ignored. Each update is awaited before
        /// the next one starts, so the delete and recreate steps of different items never overlap.
        /// </summary>
        public async Task UpdateAnalysis(IList<string> tankCodes, IList<string> productCodes)
        {
            var tankManager = ManagerFactory.GetManager<ITankManager>();
            // Tanks are loaded read-only and are only used as input to UpdateTankAnalysis.
            var tanks = await tankManager.GetQuery(this.dal.Dal, null)
                .Where(c => tankCodes.Contains(c.CODCUV_CU))
                .ReadOnly()
                .ToListAsync();
            foreach (var tank in tanks)
            {
                await UpdateTankAnalysis(tank);
            }

            var productManager = ManagerFactory.GetManager<IProductManager>();
            var products = await productManager.GetQuery(this.dal.Dal, null)
                .Where(p => productCodes.Contains(p.CODPRO_PR))
                .ReadOnly()
                .ToListAsync();
            foreach (var product in products)
            {
                // Only the product code is passed on, because UpdateProductAnalysis filters by
                // code alone.
                await UpdateProductAnalysis(product.CODPRO_PR);
            }
        }
    }
}
