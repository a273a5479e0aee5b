/*
 * Deletes a single sample or a whole batch, together with the rows that depend on them. It then
 * asks AnalysisHandler to recompute analyses for the companies and sites of the removed samples.
 * Header rows identify samples: their sample number links detail rows, and their batch number
 * links batch and batch-site rows. Both public methods throw DataNotFoundException before deleting
 * anything when the requested header or batch does not exist.
 */
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleDeleter
    {
        private readonly IDalCuverie dal;

        public SampleDeleter(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task DeleteSample(string sampleNumber)
        {
            var headerManager = ManagerFactory.GetManager<ISampleHeaderManager>();
            var header = await headerManager.GetByCode(this.dal.Dal, new SampleHeaderPk() { Identifier = sampleNumber }).GetObjectAsync();
            if (header == null)
            {
                throw new DataNotFoundException();
            }

            // The header is removed first, so the batch query below sees only the other samples of
            // the same batch.
            await headerManager.DeleteAsync(this.dal.Dal, header);
            await ManagerFactory.GetManager<ISampleDetailManager>()
                .GetQuery(this.dal.Dal)
                .Where(d => d.NUMECH_AE.Equals(header.NUMECH_AE))
                .DeleteAsync();

            if (!string.IsNullOrEmpty(header.NUMLOT_AL)) 
            {
                var siblingCount = await headerManager.GetQuery(this.dal.Dal)
                    .Where(h => h.NUMLOT_AL.Equals(header.NUMLOT_AL))
                    .AnyAsync();

                // A batch is dropped only when its last sample has just been deleted; deleting one
                // of three samples leaves the batch and its sites in place.
                if (!siblingCount)
                {
                    await this.DoDeleteBatchObjects(header.NUMLOT_AL);
                }
            }

            // Runs for the deleted header even when it had no batch number.
            await UpdateAnalysis([header]);
        }

        private async Task DoDeleteBatchObjects(string batchNumber)
        {
            await ManagerFactory.GetManager<ISampleBatchManager>()
                .GetQuery(this.dal.Dal)
                .Where(b => b.NUMLOT_AL.Equals(batchNumber))
                .DeleteAsync();

            await ManagerFactory.GetManager<ISampleBatchSiteManager>()
                .GetQuery(this.dal.Dal)
                .Where(b => b.NUMLOT_AL.Equals(batchNumber))
                .DeleteAsync();
        }

        public async Task DeleteBatch(string batchNumber)
        {
            var batchManager = ManagerFactory.GetManager<ISampleBatchManager>();
            var batch = await batchManager.GetByCode(this.dal.Dal, new SampleBatchPk() { Identifier = batchNumber }).GetObjectAsync();
            if (batch == null)
            {
                throw new DataNotFoundException();
            }

            await batchManager.DeleteAsync(this.dal.Dal, batch);

            var headerManager = ManagerFactory.GetManager<ISampleHeaderManager>();
            var headers = await headerManager.GetQuery(this.dal.Dal)
                .Where(h => h.NUMLOT_AL.Equals(batchNumber))
                .ToListAsync();
            // If the batch had no samples, details, headers and analyses are left alone, and only
            // the batch-site rows are cleared below.
            if (headers != null && headers.Count > 0)
            {
                // Sample numbers are collected so that a single query deletes the detail rows of
                // every header in the batch.
                var samples = headers.Select(h => h.NUMECH_AE).ToList();
                await ManagerFactory.GetManager<ISampleDetailManager>()
                    .GetQuery(this.dal.Dal)
                    .Where(d => samples.Contains(d.NUMECH_AE))
                    .DeleteAsync();
                await headerManager.DeleteAllAsync(this.dal.Dal, headers);
                await UpdateAnalysis(headers);
            }

            await ManagerFactory.GetManager<ISampleBatchSiteManager>()
                .GetQuery(this.dal.Dal)
                .Where(b => b.NUMLOT_AL.Equals(batchNumber))
                .DeleteAsync();
        }

        /// <summary>
        /// Companies and sites are deduplicated as two separate lists rather than as pairs: samples
        /// (C1,P1) and (C1,P2) give companies [C1] and sites [P1,P2]. A null or empty sequence
        /// returns without creating the handler.
        /// </summary>
        private async Task UpdateAnalysis(IEnumerable<anaeche> samples)
        {
            if(samples == null|| !samples.Any())
            {
                return;
            }

            var handler = new AnalysisHandler(this.dal);
            var companies = samples.Select(s => s.CODCUV_CU).Distinct().ToList();
            var sites = samples.Select(s => s.CODPRO_PR).Distinct().ToList();
            await handler.UpdateAnalysis(companies, sites);
        }

    }
}
