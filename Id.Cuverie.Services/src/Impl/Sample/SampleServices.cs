/*
 * Handles sample and analysis-result HTTP endpoints: writing sample header and detail values,
 * recording tasting results, importing analyses, and querying samples by tank, date and analysis
 * code. Every write endpoint follows the same order: check a permission code through
 * Authorization.Check, open a transaction on dal.Dal, run SampleHandler or AnalysisImporter steps,
 * then commit. A failed check returns early with nothing written, and an exception thrown between
 * open and commit skips the commit. Read endpoints build FindOptions from an optional filter and
 * then either delegate to a reader, handler or finder or query the header and detail managers
 * directly.
 */
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.Tasting;
using Id.Cuverie.Services.Sample;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Id.Cuverie.Services.Impl.Sample
{
    [ApiController]
    [Route("SampleServices")]
    [ApiExplorerSettings(GroupName = "Samples")]
    public class SampleServices : ControllerBase, ISampleServices
    {
        /// <summary>
        /// Injected once per controller instance; every handler, reader and manager call below goes
        /// through it or through its Dal connection.
        /// </summary>
        private readonly IDalCuverie dal;

        public SampleServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpPost]
        [Route("update_sample/")]
        public async Task UpdateSample(SampleUpdateModel sampleUpdateModel)
        {
            // Requires the T_ANSDEG permission; when the check fails the request ends without an
            // error and before any transaction is opened.
            if (!await Authorization.Check(dal, "T_ANSDEG"))
            {
                return;
            }
            await dal.Dal.OpenTransactionAsync();

            SampleHandler sampleHandler = new SampleHandler(dal);

            // The header is patched first because its InputDateTime becomes the detail's
            // AnalysisDate below; a null result means there is no header for that sample number,
            // and the method aborts before any detail is written.
            SampleInfo sampleInfo = await sampleHandler.PatchSampleHeader(sampleUpdateModel.SampleNumber, sampleUpdateModel.ObservationValue);

            if (sampleInfo == null)
            {
                throw new DataNotFoundException("Sample header doesn't exist");
            }

            SampleDetailInfo sampleDetailInfo = new SampleDetailInfo
            {
                SampleNumber = sampleUpdateModel.SampleNumber,
                AnalysisNumber = sampleUpdateModel.AnalysisNumber,
                Analysis = sampleUpdateModel.Code,
                Value = sampleUpdateModel.Value,
                AnalysisDate = sampleInfo.InputDateTime
            };

            // The observation value and the Overwrite flag are forwarded unchanged to the handler
            // together with the built detail.
            await sampleHandler.CreateOrUpdateSample(sampleDetailInfo, sampleUpdateModel.ObservationValue, sampleUpdateModel.Overwrite);


            await dal.Dal.CommitTransactionAsync();
        }


        [HttpPost]
        [Route("update_samples/")]
        public async Task UpdateSamples(SampleUpdateMultipleModel sampleUpdateMultipleModel)
        {
            if (!await Authorization.Check(dal, "T_ANSDEG"))
            {
                return;
            }
            await dal.Dal.OpenTransactionAsync();

            SampleHandler sampleHandler = new SampleHandler(dal);

            // Only the container-level numEch header is patched and checked; each detail below
            // reuses that header's InputDateTime as its AnalysisDate, even though each detail
            // carries its own NumEch.
            SampleInfo sampleInfo = await sampleHandler.PatchSampleHeader(sampleUpdateMultipleModel.numEch, sampleUpdateMultipleModel.observationValue);

            if (sampleInfo == null)
            {
                throw new DataNotFoundException("Sample header doesn't exist");
            }

            // Details are written one by one, in list order, inside the single open transaction;
            // the commit runs only after the loop finishes.
            foreach (Model.Sample.Sample s in sampleUpdateMultipleModel.samples)
            {
                SampleDetailInfo sampleDetailInfo = new SampleDetailInfo
                {
                    SampleNumber = s.NumEch,
                    AnalysisNumber = s.NumAna,
                    Analysis = s.CodAna,
                    Value = s.SampleValue,
                    AnalysisDate = sampleInfo.InputDateTime
                };

                await sampleHandler.CreateOrUpdateSample(sampleDetailInfo, sampleUpdateMultipleModel.observationValue, sampleUpdateMultipleModel.overwrite);
            }

            await dal.Dal.CommitTransactionAsync();
        }
        
        
        [HttpPost]
        [Route("update_ydegres/")]
        public async Task UpdateYDEGRES(SampleUpdateYdegresModel sampleUpdateYdegresModel)
        {
            // This endpoint checks a separate permission code, Y_DEGSAI, not the T_ANSDEG code
            // used by the sample-analysis endpoints.
            if (!await Authorization.Check(dal, "Y_DEGSAI"))
            {
                return;
            }
            // The tasting record is built before the transaction opens, with Type fixed to "0" and
            // the origin tank and product codes set to empty strings.
            TastingResult tastingResult = new TastingResult
            {
                CodeCuve = sampleUpdateYdegresModel.TankCode,
                Type = "0",
                NoteDegustation = sampleUpdateYdegresModel.Mark,
                Commentaire1 = sampleUpdateYdegresModel.Comment1,
                Commentaire2 = sampleUpdateYdegresModel.Comment2,
                Commentaire3 = sampleUpdateYdegresModel.Comment3,
                CodeCuveOrigine = "",
                CodeProduitOrigine = ""
            };
            await dal.Dal.OpenTransactionAsync();
            SampleHandler sampleHandler = new SampleHandler(dal);

            // CompleteTastingResult receives the request date and must run before
            // CreateTastingResult, so the handler fills in the record before it is created.
            await sampleHandler.CompleteTastingResult(tastingResult, sampleUpdateYdegresModel.Date);

            await sampleHandler.CreateTastingResult(tastingResult);

            await dal.Dal.CommitTransactionAsync();
        }
        
        [HttpPost]
        [Route("get_samples/")]
        public async Task<SampleResultsContainer> GetSamples(SampleGetByTanksModel sampleGetByTanksModel)
        {
            // When the permission check fails, the caller gets this empty container instead of an
            // error.
            var container = new SampleResultsContainer();
            if (!await Authorization.Check(dal, "T_ANSDEG"))
            {
                return container;
            }

            SampleHandler sampleHandler = new SampleHandler(dal);
            // No transaction is opened for this read.
            container = await sampleHandler.GetSampleResultsContainer(sampleGetByTanksModel.Tanks);
            return container;
        }

        [HttpPost]
        [Route("last/find/")]
        public async Task<IList<TankSampleInfo>> GetLastSamples(TankSampleFilterModel filter)
        {
            TankLastSampleReader reader = new TankLastSampleReader(dal);

            // A null body or a null Filter yields FindOptions with no criteria, and those options
            // are still passed to the reader.
            FindOptions options = CreateLastSampleFindOptions(filter?.Filter);

            return await reader.GetAll(options);
        }

        /// <summary>
        /// Each supplied filter field adds one criterion on the anacuve fields, and TankCode and
        /// TankCodes can both apply at once. A non-null but empty TankCodes or SampleCodes list
        /// still adds an In criterion with no values. Dates go through ToDateString and both bounds
        /// are inclusive: StartDate and EndDate on the same day keep rows whose DATANA_AD equals
        /// that day's string.
        /// </summary>
        private FindOptions CreateLastSampleFindOptions(TankSampleFilter filter)
        {
            FindOptions options = new FindOptions();

            if (filter != null)
            {
                if (!String.IsNullOrEmpty(filter.TankCode))
                {
                    options.AddCriterion(Criteria.Equals(AnacuveFields.CODCUV_CU, filter.TankCode));
                }

                if (filter.TankCodes != null)
                {
                    options.AddCriterion(Criteria.In(AnacuveFields.CODCUV_CU, filter.TankCodes.ToArray()));
                }

                if (filter.SampleCodes != null)
                {
                    options.AddCriterion(Criteria.In(AnacuveFields.CODANA_AT, filter.SampleCodes.ToArray()));
                }

                if (filter.StartDate != null)
                {
                    options.AddCriterion(Criteria.GreaterOrEquals(AnacuveFields.DATANA_AD, filter.StartDate.ToDateString()));
                }
            
                if (filter.EndDate != null)
                {
                    options.AddCriterion(Criteria.LessOrEquals(AnacuveFields.DATANA_AD, filter.EndDate.ToDateString()));
                }
            }
            

            return options;
        }

        [HttpGet]
        [Route("sample/")]
        public async Task<IList<SampleInfo>> GetAllSamples()
        {
            // Passing null skips FindOptions entirely, so the header manager's unfiltered GetAll
            // is used.
            return await GetAllFunction(null);
        }

        [HttpPost]
        [Route("sample/find/")]
        public async Task<IList<SampleInfo>> GetAllSamplesWithFilter(SampleFilterModel filter)
        {
            // The body's Filter may itself be null, in which case this behaves like GetAllSamples.
            return await GetAllFunction(filter.Filter);
        }

        /// <summary>
        /// Reads sample headers (anaeche), maps them to SampleInfo, then loads details (anaechd)
        /// with one query per header. A non-null filter always produces options, even when they
        /// hold no criteria. SampleCode restricts only the details, so headers without that
        /// analysis are still returned, with only that code's details attached.
        /// </summary>
        private async Task<IList<SampleInfo>> GetAllFunction(SampleFilter filter)
        {
            FindOptions options = null;
            if (filter != null)
            {
                options = CreateFindOptions(filter);
            }
            // Managers come from ManagerFactory, not from dal; only the dal.Dal connection is
            // passed into each manager call.
            ISampleHeaderManager headerManager = ManagerFactory.GetManager<ISampleHeaderManager>();
            ISampleDetailManager detailManager = ManagerFactory.GetManager<ISampleDetailManager>();
            // The header read here is synchronous, while the detail reads in the loop are awaited.
            var list = options != null ? 
                headerManager.GetAll(dal.Dal, options) : 
                headerManager.GetAll(dal.Dal);
            IList<SampleInfo> results = Id.Common.Mapping.MapperFacade.MapList<anaeche, SampleInfo>(list);
            foreach (SampleInfo sampleInfo in results)
            {
                IList<anaechd> details;
                if (filter?.SampleCode != null)
                {
                    details = await detailManager.GetByNumEchAndCodAna(dal.Dal, sampleInfo.SampleNumber, filter.SampleCode);
                }
                else
                {
                    details = await detailManager.GetByNumEch(dal.Dal, sampleInfo.SampleNumber);
                }
                sampleInfo.Details = Id.Common.Mapping.MapperFacade.MapList<anaechd, SampleDetailInfo>(details);
            }
            return results;
        }

        /// <summary>
        /// Builds criteria on sample header columns named as strings: CODCUV_CU for the tank and
        /// DATCRE_AE for a date range that is inclusive at both ends. Tanks adds a criterion only
        /// when it has at least one entry, and TankCode and Tanks may both apply at once.
        /// </summary>
        private FindOptions CreateFindOptions(SampleFilter filter)
        {
            FindOptions options = new FindOptions();

            if (filter?.TankCode != null)
            {
                options.AddCriterion(Criteria.Equals("CODCUV_CU", filter.TankCode));
            }

            if (filter?.Tanks != null && filter?.Tanks.Length > 0)
            {
                options.AddCriterion(Criteria.In("CODCUV_CU", filter.Tanks));
            }

            if (filter != null)
            {
                if (filter.StartDate != null)
                {
                    options.AddCriterion(Criteria.GreaterOrEquals("DATCRE_AE", filter.StartDate.ToDateString()));
                }
            }

            if (filter != null)
            {
                if (filter.EndDate != null)
                {
                    options.AddCriterion(Criteria.LessOrEquals("DATCRE_AE", filter.EndDate.ToDateString()));
                }
            }

            return options;
        }
        
        [HttpPost]
        [Route("create_update_samples/")]
        public async Task CreateUpdateSamples(SamplePostModel samplePostModel)
        {
            // Uses the same T_ANSDEG check as the other sample writes, so calls that fail it
            // return without an error.
            if (!await Authorization.Check(dal, "T_ANSDEG"))
            {
                return;
            }
            await dal.Dal.OpenTransactionAsync();
            SampleHandler sampleHandler = new SampleHandler(dal);

            // Samples are created or updated in request order inside one transaction, which is
            // committed after the last one.
            foreach (GenericSample sample in samplePostModel.Samples)
            {
                await sampleHandler.CreateUpdateGenericSample(sample);
            }

            await dal.Dal.CommitTransactionAsync();
        }


        [HttpGet]
        [Route("sample/{numeroEchantillon}/{numeroOperation?}/")]
        public async Task<IList<AdvancedSampleInfo>> GetSampleByCode(string numeroEchantillon, string numeroOperation = null)
        {
            SampleHandler handler = new SampleHandler(dal);
            // numeroOperation is optional in the route, so a request to sample/123/ passes null; a
            // null result from the handler becomes DataNotFoundException.
            var res = await handler.GetAdvancedSample(numeroEchantillon, numeroOperation, true);
            if (res == null)
            {
                throw new DataNotFoundException();
            }
            return res;
        }
        
        /// <summary>
        /// impactBelon is a simple type next to a complex body parameter, so ApiController binding
        /// reads it from the query string, and it defaults to false when absent.
        /// </summary>
        [HttpPost]
        [Route("import_analysis/")]
        public async Task ImportAnalysis(SampleImportAnalysisModel sampleImportAnalysisModel, bool impactBelon = false)
        {
            if (!await Authorization.Check(dal, "T_ANSDEG"))
            {
                return;
            }
            // The importer is created before the transaction opens; only the import call runs
            // inside the transaction.
            AnalysisImporter importer = new AnalysisImporter(dal);
            await dal.Dal.OpenTransactionAsync();
            await importer.ImportAnalysis(sampleImportAnalysisModel.Analysis, impactBelon);
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPost]
        [Route("sampleAnalysis/find")]
        public async Task<IList<string>> FindSampleAnalysisCodes(SampleAnalysisFilterModel filters)
        {
            // Delegates straight to AnalysisFinder, with no permission check and no transaction.
            AnalysisFinder finder = new AnalysisFinder(dal);
            return await finder.GetAllSampleAnalysisCode(filters.Filter);
        }
    }
}
