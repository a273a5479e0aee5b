/*
 * Turns incoming batches of wine samples into DataModel objects, each holding one lot record, its
 * sample headers with their analysis lines and, when enabled, its sites. Transform drives the
 * work: it loads every referenced existing sample header in one query and reads the year once. For
 * each batch it finds or creates the DataModel and adds one SampleData per sample. A final pass
 * fills the sites. Samples that carry a number reuse and update the stored header; samples without
 * one get a new header numbered from the counter.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using Id.Common.Mapping;
using WinePostSampleData = Id.Cuverie.Model.Sample.SampleInfo;
using WinePostSampleDetailData = Id.Cuverie.Model.Sample.SampleDetailInfo;

namespace Id.Cuverie.Info.Business.Laboratory.Fermentation
{
    internal class DataModelMapper
    {
        private readonly IDalCuverie dal;

        internal DataModelMapper(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// The result list also serves as the lookup used by GetDataModel, so batches that share a
        /// batch number end up in one DataModel with their samples merged.
        /// </summary>
        public async Task<IList<DataModel>> Transform(IList<BatchSampleInfo> source)
        {
            // Preloaded once, so AddSampleData can resolve numbered samples without a query per
            // sample; any number absent from this list makes AddSampleData throw.
            IList<anaeche> headerData = await ReadAllHeaders(source);

            MapperFactory m = new MapperFactory();
            m.GetMapper<WinePostSampleData, anaeche>(true);
            m.GetMapper<WinePostSampleDetailData, anaechd>(true);

            // The year is read once and passed to every AddSampleData call, where it scopes the
            // counter for new sample numbers.
            string year = await ParametersHandler.GetInstance(dal.Tenant).GetYear();

            IList<DataModel> result = new List<DataModel>();
            foreach (BatchSampleInfo batch in source)
            {
                DataModel dm = await GetDataModel(result, batch);
                foreach (WinePostSampleData h in batch.Samples)
                {
                    await AddSampleData(dm, h, headerData, year);
                }
            }

            // Runs after all batches are built, because it needs each model's final set of sample
            // headers.
            await HandleSites(result);

            return result;
        }

        private async Task<IList<anaeche>> ReadAllHeaders(IList<BatchSampleInfo> source)
        {
            // Deferred sequence, so it is evaluated both by Any and inside the query; null and
            // empty numbers are dropped because those samples get new headers instead.
            IEnumerable<string> numbers = source.SelectMany(b => b.Samples).Select(s => s.SampleNumber).Where(n => !string.IsNullOrEmpty(n));
            // With no numbered samples the database query is skipped entirely.
            if (!numbers.Any())
            {
                return Array.Empty<anaeche>().ToList();
            }
            return await ManagerFactory.GetManager<ISampleHeaderManager>()
                .GetQuery(dal.Dal).Where(s => numbers.Contains(s.NUMECH_AE)).ToListAsync();
        }

        private async Task<DataModel> GetDataModel(IList<DataModel> batches, BatchSampleInfo batch)
        {
            string batchNumber = batch.BatchNumber;
            // A model already built earlier in this Transform call takes precedence over the
            // database, so a lot is loaded or created only once per call.
            DataModel? result = batches.FirstOrDefault(dm => dm.Batch.NUMLOT_AL.Equals(batchNumber));

            if (result != null)
            {
                return result;
            }

            anaelot? item = await ManagerFactory.GetManager<ISampleBatchManager>()
                .GetQuery(dal.Dal).Where(b => b.NUMLOT_AL.Equals(batchNumber)).FirstOrDefaultAsync();
            // Unknown lot: a new record is built from the batch's group and creation instant,
            // split into separate date and time strings.
            if (item is null)
            {
                item = new anaelot
                {
                    NUMLOT_AL = batchNumber,
                    CODANA_AG = batch.SampleGroup,
                    DATCRE_AL = batch.CreationInstant.ToDateString(),
                    HEUCRE_AL = batch.CreationInstant.ToTimeString()
                };
            }
            
            result = new DataModel
            {
                Batch = item,
                Samples = new List<SampleData>()
            };
            batches.Add(result);
            return result;
        }

        private async Task AddSampleData(DataModel dm, WinePostSampleData sample, IList<anaeche> existingHeaders, string year)
        {
            // Fetched on every call, though it is only used when a new header is numbered.
            ICounterHandler counterHandler = ManagerFactory.GetManager<IParamcatManager>().GetCounterHandler();

            anaeche? header = null;
            if (!string.IsNullOrEmpty(sample.SampleNumber))
            {
                // A numbered sample must match a header preloaded by ReadAllHeaders, otherwise the
                // whole transform fails with an exception.
                header = existingHeaders.FirstOrDefault(h => h.NUMECH_AE.Equals(sample.SampleNumber));
                if (header == null)
                {
                    throw new BriroDor.Base.InvalidDataException("Cannot find sample " + sample.SampleNumber);
                }
            }
            else
            {
                // New header of type "E": its number comes from the counter for that type and
                // year, and its lot and group are taken from the batch, so every sample in a lot
                // shares them.
                header = new anaeche
                {
                    NUMECH_AE = await counterHandler.GetNextNumech(dal.Dal, "E", year),
                    TYPECH_AE = "E",
                    CODANA_AG = dm.Batch.CODANA_AG,
                    DATCRE_AE = sample.CreationDateTime.ToDateString(),
                    DATSAI_AE = DateTime.Now.ToDateString(),
                    NUMLOT_AL = dm.Batch.NUMLOT_AL,
                    CODCUV_CU = sample.WineTank,
                    CODPRO_PR = sample.Product,
                    VOLUME_CU = (double)sample.Volume,
                    
                };
            }
            // These four fields are set on new and existing headers alike, so a stored header's
            // glass number, time, stage and observations are overwritten by the incoming sample.
            header.NVERRE_AE = sample.GlassNumber;
            header.HEUCRE_AE = sample.CreationDateTime.ToTimeString();
            header.CODSTA_ST = sample.Stage.HandleString();
            header.OBSERV_AE = sample.Observations.HandleString();

            SampleData result = new SampleData
            {
                Header = header,
                Analysis = CreateAnalysis(sample, header)
            };
            dm.Samples.Add(result);
        }

        private IList<anaechd> CreateAnalysis(WinePostSampleData sample, anaeche header)
        {
            IList<anaechd> result = new List<anaechd>();

            // Lines are numbered from 1 with at least two digits: 1 gives "01", 10 gives "10", 100
            // gives "100".
            int i = 1;
            foreach (WinePostSampleDetailData d in sample.Details)
            {
                result.Add(new anaechd
                {
                    NUMECH_AE = header.NUMECH_AE,
                    NUMANA_AD = i.ToString("00"),
                    CODANA_AT = d.Analysis,
                    VALANA_AD = d.Value,
                    DATANA_AD = d.AnalysisDate.ToDateString()
                });
                i++;
            }
            return result;
        }

        private async Task HandleSites(IList<DataModel> models)
        {
            // When per-site monitoring is off, Sites is left as it is on every model.
            if (!await ParametersHandler.GetInstance(dal.Tenant).IsFermentationMonitoringPerSite())
            {
                return;
            }

            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();

            foreach (DataModel model in models)
            {
                // Each model has its own query: tanks referenced by its sample headers, reduced to
                // distinct site codes.
                IEnumerable<string> tankCodes = model.Samples.Select(s => s.Header.CODCUV_CU);
                IList<string> sites = await tankManager.GetQuery(dal.Dal)
                    .Where(t => tankCodes.Contains(t.CODCUV_CU))
                    .Select(t => t.CODSIT_SE)
                    .Distinct().ToListAsync();

                // Sites is replaced rather than appended to, with one lot-site link per distinct
                // site.
                model.Sites = new List<anlosit>();
                foreach (string site in sites)
                {
                    model.Sites.Add(new anlosit {  NUMLOT_AL = model.Batch.NUMLOT_AL, CODSIT_SE = site});
                }
            }
        }
    }
}
