/*
 * Persists monitoring batches in four ordered steps. It maps the batches to data models and
 * deletes the stored analysis details of the samples being written. It then queues batch, header,
 * detail and site writes and sends them in one flush. Finally it refreshes the analysis summaries
 * of the tanks and products the samples refer to. The delete runs before the store so a re-posted
 * sample ends up with only the details sent now.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Laboratory.Fermentation
{
    internal class SamplesPersitenceHandler
    {
        private readonly IDalCuverie dal;

        public SamplesPersitenceHandler(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Finalize uses the original batches rather than the mapped data, and runs only after the
        /// flush so refreshed summaries see the new rows.
        /// </summary>
        internal async Task Persist(IList<BatchSampleInfo> batches)
        {
            DataModelMapper dataMapper = new DataModelMapper(dal);

            IList<DataModel> data = await dataMapper.Transform(batches);

            await DeletePreviousData(data);

            await Store(data);

            await Finalize(batches.SelectMany(b => b.Samples));
        }

        /// <summary>
        /// Removes every stored detail row whose sample number appears in the mapped headers,
        /// including for newly created samples, where it matches nothing.
        /// </summary>
        private async Task DeletePreviousData(IList<DataModel> data)
        {
            IEnumerable<string> numbers = data.SelectMany(d => d.Samples)
                .Select(s => s.Header.NUMECH_AE);

            await ManagerFactory.GetManager<ISampleDetailManager>()
                .GetQuery(dal.Dal)
                .Where(d => numbers.Contains(d.NUMECH_AE))
                .DeleteAsync();
        }

        private async Task Store(IList<DataModel> data)
        {
            ISampleBatchManager batchManager = ManagerFactory.GetManager<ISampleBatchManager>();
            ISampleHeaderManager headerManager = ManagerFactory.GetManager<ISampleHeaderManager>();
            ISampleDetailManager detailManager = ManagerFactory.GetManager<ISampleDetailManager>();
            ISampleBatchSiteManager siteManager = ManagerFactory.GetManager<ISampleBatchSiteManager>();

            foreach (DataModel dataModel in data)
            {
                // Every write is queued with FlushMode.None and sent in one flush at the end of
                // Store.
                batchManager.CreateOrUpdate(dal.Dal, dataModel.Batch, FlushMode.None);

                headerManager.CreateOrUpdateAll(dal.Dal,
                    dataModel.Samples.Select(s => s.Header).ToList(),
                    FlushMode.None);

                detailManager.CreateOrUpdateAll(dal.Dal,
                    dataModel.Samples.SelectMany(s => s.Analysis).ToList(),
                    FlushMode.None);

                // Sites are optional per data model and are written only when present.
                if (dataModel.Sites is not null)
                {
                    siteManager.CreateOrUpdateAll(dal.Dal, dataModel.Sites, FlushMode.None);
                }
            }

            await dal.Dal.FlushAsync();
        }

        /// <summary>
        /// Recomputes analysis summaries once per matching tank and once per matching product.
        /// Querying with Contains collapses repeated codes, so several samples on one tank trigger
        /// a single update.
        /// </summary>
        private async Task Finalize(IEnumerable<SampleInfo> samples)
        {
            AnalysisHandler handler = new AnalysisHandler(dal);

            IList<string> tankCodes = samples.Select(s => s.WineTank).ToList();

            IList<cuve> tanks = await ManagerFactory.GetManager<ITankManager>()
                .GetQuery(dal.Dal)
                .Where(c => tankCodes.Contains(c.CODCUV_CU))
                .ReadOnly()
                .ToListAsync();

            foreach (cuve tank in tanks)
                await handler.UpdateTankAnalysis(tank);

            IList<string> productCodes = samples.Select(s => s.Product).ToList();

            IList<produit> products = await ManagerFactory.GetManager<IProductManager>()
                .GetQuery(dal.Dal)
                .Where(p => productCodes.Contains(p.CODPRO_PR))
                .ReadOnly()
                .ToListAsync();

            foreach (produit product in products)
                await handler.UpdateProductAnalysis(product.CODPRO_PR);
        }
    }
}
