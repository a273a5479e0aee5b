/*
 * Records fermentation monitoring for a set of tanks and deletes monitoring samples or batches.
 * CreateUpdate checks write rights on option T_ASFERM and validates the post. It then resolves the
 * configured sample group and builds one sample per tank entry, grouped into batches keyed by the
 * number DataHelper derives from the post. Next it runs the group's formulas over those samples,
 * stamps the analysis date on every detail and persists everything. Each step consumes the batch
 * list produced before it, so the order cannot change. A tank entry with a sample number updates
 * that existing sample; one without creates a new sample with a freshly derived glass number.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Cuverie.Model.Parameter;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.WineTank;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Validation;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Laboratory.Fermentation
{
    public class FermentationMonitoringWorker
    {
        /// <summary>
        /// The same option code is checked for write in CreateUpdate and for delete in the two
        /// delete methods.
        /// </summary>
        private const string OptionName = "T_ASFERM";

        private readonly IDalCuverie dal;


        public FermentationMonitoringWorker(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task CreateUpdate(FermentationMonitoringPostInfo model)
        {
            await Authorization.CanWrite(dal, OptionName);

            // Validation runs before any lookup or write, so an invalid post throws
            // DataValidationException with the full result and nothing is stored.
            await Validate(model);

            // Throws InvalidDataException if no sample group is configured for this fermentation
            // type or the group has no analysis types.
            SampleGroupInfo sampleGroup = await new FermentationParametersHelper(dal).GetSampleGroup(model.FermentationType);

            IList<BatchSampleInfo> batches = await CreateSamples(model, sampleGroup);

            // Formulas are computed on the in-memory samples before storage, so computed values
            // are persisted in the same flush.
            await ComputeFormulas(sampleGroup, batches);

            // Runs after ComputeFormulas, so the date is applied to the details as they stand once
            // formulas have run.
            SetAnalysisDateOnDetails(batches, model);

            await Store(batches);
        }

        private async Task Validate(FermentationMonitoringPostInfo model)
        {
            FermentationMonitoringPostValidator validator = new FermentationMonitoringPostValidator(dal);
            ValidationResult result = new ValidationResult();
            await validator.Validate(model, result);

            if (!result.IsValid)
                throw new DataValidationException(result);
        }

        /// <summary>
        /// Builds the batch list from scratch. Each tank entry in the post adds exactly one sample
        /// to the batch returned by GetOrCreateBatch, and the list holds only batches created here.
        /// </summary>
        private async Task<IList<BatchSampleInfo>> CreateSamples(FermentationMonitoringPostInfo model, SampleGroupInfo sampleGroup)
        {
            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
            WineTankInformationsProvider infosProvider = new WineTankInformationsProvider(dal);

            ApplicationParameters parameters = ParametersHandler.GetInstance(dal.Tenant);

            FermentationMonitoringParameters monitoringParameters = await parameters.GetFermentationMonitoringParameters(model.FermentationType);
            WinemakingStageKind stageKind = await parameters.GetWinemakingStage();

            // Start and end stages are required only when a winemaking stage kind is configured;
            // with None, GetStage returns an empty string and these parameters are never read.
            if (stageKind != WinemakingStageKind.None)
            {
                if (string.IsNullOrEmpty(monitoringParameters.StartStage))
                    throw new BriroDor.Base.InvalidDataException("Le stade de début de fermentation n'est pas paramétré");

                if (string.IsNullOrEmpty(monitoringParameters.EndStage))
                    throw new BriroDor.Base.InvalidDataException("Le stade de fin de fermentation n'est pas paramétré");
            }

            string year = await parameters.GetYear();

            IList<BatchSampleInfo> result = new List<BatchSampleInfo>();

            foreach (FermentationMonitoringTank tankInfos in model.Tanks)
            {
                // The tank is loaded read-only, only to feed the information provider below.
                cuve tank = await tankManager.GetByCode(dal.Dal, new TankPk
                {
                    Code = tankInfos.Code
                })
                .ReadOnly()
                .GetObjectAsync();

                // Tank state is taken at the monitoring date combined with this entry's hour; its
                // product and volume are used only when a new sample is created.
                WineTankInformations tankDetails = await infosProvider.GetInformationsAtDate(tank, model.MonitoringDate
                     .ToDateTime(tankInfos.Hour));


                // The batch's creation instant comes from the tank entry that first creates it;
                // later entries reuse the batch without changing it.
                BatchSampleInfo batch = GetOrCreateBatch(model, sampleGroup, result, model.MonitoringDate.ToDateTime(tankInfos.Hour));

                SampleInfo sample;

                // Midnight of the monitoring date. Every detail added below gets this date, and
                // SetAnalysisDateOnDetails later sets the same value again.
                DateTime dateAnalyse = model.MonitoringDate.ToDateTime(TimeOnly.MinValue);

                // A non-empty sample number means the sample already exists: it is loaded and its
                // date, observations, stage and finished flag are overwritten, while its other
                // fields keep their stored values.
                if (!string.IsNullOrEmpty(tankInfos.SampleNumber))
                {
                    sample = await GetSample(tankInfos.SampleNumber);

                    sample.CreationDateTime = model.MonitoringDate
                    .ToDateTime(tankInfos.Hour);

                    sample.Observations = tankInfos.Observations;

                    sample.Stage = GetStage(stageKind, tankInfos, monitoringParameters);

                    // Keeps the two-digit glass sequence and replaces the trailing flag, e.g.
                    // "031" with Finished false becomes "030". GlassNumber must have at least two
                    // characters.
                    sample.GlassNumber = sample.GlassNumber[..2] + (tankInfos.Finished ? "1" : "0");
                }
                else
                {
                    // New sample in the current batch. SampleNumber is null or empty on this path,
                    // and its glass number depends on samples already added to this batch.
                    sample = new SampleInfo
                    {
                        BatchNumber = batch.BatchNumber ?? "",
                        SampleNumber = tankInfos.SampleNumber,
                        SampleType = "E",
                        CreationDateTime = model.MonitoringDate.ToDateTime(tankInfos.Hour),
                        AnalysisGroup = sampleGroup.Code,
                        InputDateTime = DateTime.Now,
                        WineTank = tankInfos.Code,
                        Product = tankDetails.ProductValidMovements!,
                        Volume = tankDetails.VolumeValidMovements!,
                        Observations = tankInfos.Observations,
                        GlassNumber = await GetGlassNumber(batch.Samples, model, tankInfos, year),
                        Stage = GetStage(stageKind, tankInfos, monitoringParameters),
                    };
                }

                // Guarantees a list so analyses can be appended, and so SetAnalysisDateOnDetails
                // can iterate every sample's details.
                sample.Details ??= [];

                // Analyses are numbered from "01" in the order they are posted, e.g. the third
                // posted analysis gets "03".
                int analysisNumber = 1;

                if (tankInfos.Analysis != null)
                    foreach (FermentationAnalysis analysis in tankInfos.Analysis)
                    {
                        sample.Details.Add(new SampleDetailInfo
                        {
                            AnalysisNumber = analysisNumber.ToString("00"),
                            Analysis = analysis.Code,
                            Value = analysis.Value,
                            AnalysisDate = dateAnalyse
                        });

                        analysisNumber += 1;
                    }

                // Adding the sample here lets GetGlassNumber see it when a later entry targets the
                // same tank, so two entries for one tank get consecutive glass numbers.
                batch.Samples.Add(sample);
            }

            return result;
        }

        /// <summary>
        /// Throws DataNotFoundException when no header matches the number; otherwise maps the
        /// stored header to a SampleInfo.
        /// </summary>
        private async Task<SampleInfo> GetSample(string sampleNumber)
        {
            ISampleHeaderManager sampleHeaderManager = ManagerFactory.GetManager<ISampleHeaderManager>();
            anaeche? sampleHeader = await sampleHeaderManager.GetByCode(dal.Dal, new SampleHeaderPk
            {
                Identifier = sampleNumber
            })
            .ReadOnly()
            .GetObjectAsync();

            if (sampleHeader is null)
                throw new Id.Common.Exceptions.Data.DataNotFoundException($"Sample {sampleNumber} does not exist");

            return MapperFacade.Map<anaeche, SampleInfo>(sampleHeader);
        }

        /// <summary>
        /// Linear search by batch number. A new batch is marked Generated, starts with an empty
        /// sample list and is appended to the shared list so later tank entries find it.
        /// </summary>
        private BatchSampleInfo GetOrCreateBatch(FermentationMonitoringPostInfo model, SampleGroupInfo sampleGroup, IList<BatchSampleInfo> batches, DateTime monitoringDateTime)
        {
            string batchNumber = DataHelper.GetBatchNumber(model);

            BatchSampleInfo? batch = batches.FirstOrDefault(b => b.BatchNumber.Equals(batchNumber));

            if (batch is null)
            {
                batch = new BatchSampleInfo
                {
                    BatchNumber = batchNumber,
                    CreationInstant = monitoringDateTime,
                    SampleGroup = sampleGroup.Code,
                    Generated = true,
                    Samples = new List<SampleInfo>()
                };

                batches.Add(batch);
            }

            return batch;
        }

        /// <summary>
        /// The next glass number for a tank is one more than the highest two-digit prefix found
        /// among this batch's in-memory samples for the tank and the stored headers with the same
        /// batch and tank. The finished flag is appended as a third digit.
        /// </summary>
        private async Task<string> GetGlassNumber(IList<SampleInfo> result, FermentationMonitoringPostInfo model, FermentationMonitoringTank tankInfos, string year)
        {
            int maxInCurrents = 0;

            if (result is not null)
            {
                foreach (SampleInfo sample in result.Where(s => s.WineTank.Equals(tankInfos.Code)))
                {
                    int glassNumber = int.Parse(sample.GlassNumber[..2]);
                    if (glassNumber > maxInCurrents)
                        maxInCurrents = glassNumber;
                }
            }

            string batchNumber = DataHelper.GetBatchNumber(model);

            anaeche? maxOneBase = await ManagerFactory.GetManager<ISampleHeaderManager>()
                .GetQuery(dal.Dal)
                .Where(s => s.NUMLOT_AL.Equals(batchNumber))
                .Where(s => s.CODCUV_CU.Equals(tankInfos.Code))
                .Where(s => !string.IsNullOrEmpty(s.NVERRE_AE))
                .OrderByDesc(s => s.NVERRE_AE.Substring(0, 2))
                .FirstOrDefaultAsync();

            int maxOneInDatabase = 0;
            if (maxOneBase is not null)
            {
                maxOneInDatabase = int.Parse(maxOneBase.NVERRE_AE[..2]);
            }

            // E.g. in-memory max 2 and stored max 3 give 4, which becomes "041" when finished and
            // "040" otherwise; with no prior glass it becomes "01" plus the flag.
            int glassNumberValue = Math.Max(maxInCurrents, maxOneInDatabase) + 1;

            string finishedValue = tankInfos.Finished ? "1" : "0";

            return glassNumberValue.ToString("00") + finishedValue;
        }

        /// <summary>
        /// An unfinished tank gets the configured start stage and a finished one the end stage.
        /// CreateSamples has already checked that both are set whenever the stage kind is not None.
        /// </summary>
        private string GetStage(WinemakingStageKind stageKind, FermentationMonitoringTank tankInfos, FermentationMonitoringParameters monitoringParameters)
        {
            if (stageKind != WinemakingStageKind.None)
            {
                if (!tankInfos.Finished)
                    return monitoringParameters.StartStage!;
                else
                    return monitoringParameters.EndStage!;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Does nothing when the group has no formulas. Otherwise the calculator is initialised
        /// once and then applied to every sample of every batch in turn.
        /// </summary>
        private async Task ComputeFormulas(SampleGroupInfo sampleGroup, IList<BatchSampleInfo> batches)
        {
            if (sampleGroup.Formulas is null || sampleGroup.Formulas.Count <= 0)
                return;

            SampleFormulaCalculator formulaCalculator = new SampleFormulaCalculator(dal, sampleGroup);
            await formulaCalculator.Init();
            foreach (BatchSampleInfo batch in batches)
                foreach (SampleInfo sample in batch.Samples)
                    await formulaCalculator.Compute(sample);
        }

        private async Task Store(IList<BatchSampleInfo> batches)
        {
            SamplesPersitenceHandler persistence = new SamplesPersitenceHandler(dal);
            await persistence.Persist(batches);
        }

        /// <summary>
        /// Requires delete rights on the same option before delegating to SampleDeleter.
        /// </summary>
        public async Task DeleteSample(string sampleNumber)
        {
            await Authorization.CanDelete(dal, OptionName);

            SampleDeleter sampleDeleter = new SampleDeleter(dal);

            await sampleDeleter.DeleteSample(sampleNumber);
        }

        public async Task DeleteBatch(string batchNumber)
        {
            await Authorization.CanDelete(dal, OptionName);

            SampleDeleter sampleDeleter = new SampleDeleter(dal);

            await sampleDeleter.DeleteBatch(batchNumber);
        }

        /// <summary>
        /// Overwrites every detail's date with midnight of the monitoring date. This relies on
        /// CreateSamples having set Details to non-null on each sample.
        /// </summary>
        private void SetAnalysisDateOnDetails(IList<BatchSampleInfo> batches, FermentationMonitoringPostInfo model)
        {
            DateTime dateAnalyse = model.MonitoringDate.ToDateTime(TimeOnly.MinValue);
            foreach (BatchSampleInfo batch in batches)
            {
                foreach (SampleInfo sample in batch.Samples)
                {
                    foreach (SampleDetailInfo detail in sample.Details)
                    {
                        detail.AnalysisDate = dateAnalyse;
                    }
                }
            }
        }
    }
}
