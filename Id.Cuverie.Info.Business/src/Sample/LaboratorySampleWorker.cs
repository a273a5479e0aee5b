/*
 * Manages laboratory samples and their detail lines through the lifecycle hooks of a generic data
 * worker. Reads are limited to the sites the caller may see. When WithDetails is set, detail rows
 * are loaded in batches and attached to each sample. Create, update and delete replace or remove
 * the detail lines, then recompute analysis figures for the tanks and products the samples name.
 * Patching loads one sample with its lines and applies field changes and line replacements. It
 * then either only validates the result or saves it through the normal update path.
 */
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using Id.Service.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Info.Business.Sample
{
    public class LaboratorySampleWorker : BasicCuverieDataWorker<SampleInfo, anaeche>
    {
        /// <summary>
        /// Read only by CompleteObjects; while false, returned samples carry no detail lines.
        /// </summary>
        public bool WithDetails { get; set; }

        public LaboratorySampleWorker(IDalCuverie dal) : base(dal)
        {
        }

        protected override async Task<IList<anaeche>> DoGetAll(BriroDor.Base.IManager<anaeche, uint> manager, FindOptions options, CancellationToken cancellationToken = default)
        {
            // The site restriction is added to the options before the base query runs, so rows
            // from sites the caller may not use are never fetched.
            await new SiteRightsEvaluator(base.dal as IDalCuverie).AddSitesFilter(options, AnaecheFields.CODSIT_SE);
            return await base.DoGetAll(manager, options);
        }

        protected override async Task CheckDataAccess(SampleInfo data, CancellationToken cancellationToken = default)
        {
            // Site authorisation is checked before the base access checks run.
            await new SiteRightsEvaluator(base.dal as IDalCuverie).CheckSiteAuthorized(data.Site);
            await base.CheckDataAccess(data);
        }

        protected override async Task CompleteObjects(IList<SampleInfo> result, CancellationToken cancellationToken = default)
        {
            if (!WithDetails)
            {
                return;
            }
            await LoadAnalysis(result);
        }

        private async Task LoadAnalysis(IList<SampleInfo> result)
        {
            // An empty list returns at once without querying.
            if (result?.Count == 0)
            {
                return;
            }
            ISampleDetailManager detailsManager = ManagerFactory.GetManager<ISampleDetailManager>();
            IGenericMapper<anaechd, SampleDetailInfo> mapper = new Id.Common.Mapping.MapperFactory().GetMapper<anaechd, SampleDetailInfo>(true);
            // Sample numbers are sent in batches of 100 to keep each IN clause bounded; 250
            // samples give three queries with 100, 100 and 50 keys.
            const int chunkSize = 100;
            int i = 0;
            while (i < result.Count)
            {
                // ToDictionary throws if the same sample number appears twice within one batch.
                IDictionary<string, SampleInfo> sub = result.Skip(i).Take(chunkSize).ToDictionary(x => x.SampleNumber, x => x);
                FindOptions options = new FindOptions();
                options.Where(Criteria.In(AnaechdFields.NUMECH_AE, sub.Keys));
                IList<anaechd> objects = await detailsManager.GetAllAsync(dal.Dal, options);
                foreach (anaechd o in objects)
                {
                    // Each detail row is matched back to its sample by the sample number it
                    // carries. Details is created on first use and rows are appended to it.
                    SampleInfo sample = sub[o.NUMECH_AE];
                    (sample.Details ??= new List<SampleDetailInfo>()).Add(mapper.Transform(o));
                }
                i += chunkSize;
            }
        }

        protected override async Task BeforeValidation(SampleInfo newObject, UpdateContext updateContext, SampleInfo providedObject, CancellationToken cancellationToken = default)
        {
            // Passes the caller's detail lines onto the object being validated so the validator
            // sees them.
            newObject.Details = providedObject.Details;
        }

        protected override async Task BeforeCreation(SampleInfo newObject, CancellationToken cancellationToken = default)
        {
            ApplicationParameters applicationParameters = Parameters.ParametersHandler.GetInstance(base.dal.Tenant);
            // The sample number comes from the counter handler, called with "E" and the year read
            // from the tenant's application parameters.
            newObject.SampleNumber = await ManagerFactory.GetManager<IParamcatManager>().GetCounterHandler().GetNextNumech(base.dal.Dal, "E", await applicationParameters.GetYear());
            if (!newObject.CreationDateTime.HasValue)
            {
                // Local current time is used only when the caller gave no creation time.
                newObject.CreationDateTime = DateTime.Now;
            }
        }

        protected override async Task AfterCreation(SampleInfo newObject, anaeche raw, SampleInfo providedObject, CancellationToken cancellationToken = default)
        {
            // Creation has no previous sample, so only the new sample's tank and product are
            // refreshed, once the lines are saved.
            await SaveDetails(newObject, providedObject);
            await UpdateDependentValues(newObject);
        }

        protected override async Task AfterUpdate(SampleInfo newObject, anaeche newData, UpdateContext updateContext, SampleInfo providedObject, CancellationToken cancellationToken = default)
        {
            // Null details on update keep the stored lines. An empty list clears them, because
            // SaveDetails deletes before it checks the list.
            if (providedObject.Details != null)
            {
                await SaveDetails(newObject, providedObject);
            }
            // The previous sample is passed too, so if the tank or product changed, the old ones
            // are recomputed as well as the new ones.
            await UpdateDependentValues(newObject, updateContext.PreviousObject);
        }

        private async Task SaveDetails(SampleInfo newObject, SampleInfo providedObject)
        {
            ISampleDetailManager manager = ManagerFactory.GetManager<ISampleDetailManager>();
            FindOptions deleteOptions = new FindOptions();
            deleteOptions.Where(Criteria.Equals(AnaechdFields.NUMECH_AE, newObject.SampleNumber));
            // Existing lines are deleted first, so the provided list replaces them completely
            // rather than merging.
            await manager.DeleteAllAsync(dal.Dal, deleteOptions);
            if (providedObject.Details == null || providedObject.Details?.Count == 0)
            {
                return;
            }
            int i = 0;
            foreach (SampleDetailInfo info in providedObject.Details)
            {
                i++;
                // Lines are renumbered in list order as two-digit strings, so the third line gets
                // "03". A hundredth line would get "100".
                info.AnalysisNumber = i.ToString("00");
                info.SampleNumber = (string)newObject.SampleNumber;
            }
            IList<anaechd> details = MapperFacade.MapList<SampleDetailInfo, anaechd>(providedObject.Details);
            await manager.CreateAllAsync(dal.Dal, details);
        }

        protected override IAsyncValidator<SampleInfo> GetValidator(UpdateContext updateContext)
        {
            // On creation updateContext may be null, so the validator then receives no previous
            // sample.
            return new LaboratorySampleValidator(dal, (SampleInfo)updateContext?.PreviousObject);
        }

        protected override async Task BeforeDeletion(SampleInfo existingObject, anaeche current, CancellationToken cancellationToken = default)
        {
            ISampleDetailManager manager = ManagerFactory.GetManager<ISampleDetailManager>();
            FindOptions deleteOptions = new FindOptions();
            // Lines are deleted by the stored sample number before the sample row itself is
            // removed.
            deleteOptions.Where(Criteria.Equals(AnaechdFields.NUMECH_AE, current.NUMECH_AE));
            await manager.DeleteAllAsync(dal.Dal, deleteOptions);
        }

        protected override async Task AfterDeletion(SampleInfo previousObject, CancellationToken cancellationToken = default)
        {
            // Recomputes figures for the tank and product the deleted sample referenced.
            await UpdateDependentValues(previousObject);
        }

        /// <summary>
        /// Sets collect distinct non-empty tank and product codes across all samples. A tank shared
        /// by the new and previous sample is refreshed once, and a tank code with no matching tank
        /// is skipped.
        /// </summary>
        private async Task UpdateDependentValues(params SampleInfo[] samples)
        {
            if (samples == null)
            {
                return;
            }
            ISet<string> tanks = new HashSet<string>();
            ISet<string> products = new HashSet<string>();
            foreach (SampleInfo sample in samples)
            {
                if (!string.IsNullOrEmpty(sample.WineTank))
                {
                    tanks.Add(sample.WineTank);
                }
                if (!string.IsNullOrEmpty(sample.Product))
                {
                    products.Add(sample.Product);
                }
            }
            AnalysisHandler handler = new AnalysisHandler(this.dal as IDalCuverie);
            var tankManager = ManagerFactory.GetManager<ITankManager>();
            foreach (string tankCode in tanks)
            {
                cuve? tank = await tankManager.GetByCode(dal.Dal, new TankPk { Code = tankCode }).GetObjectAsync();
                if (tank != null)
                {
                    await handler.UpdateTankAnalysis(tank);
                }
            }
            foreach (string product in products)
            {
                await handler.UpdateProductAnalysis(product);
            }
        }

        protected override IAsyncValidator<SampleInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<SampleInfo>(async (obj, result) =>
            {
                // Deletion is refused when the sample's site is not authorised for the caller.
                await Validation.CheckAsync(result, new SiteAuthorizedCondition(base.dal as IDalCuverie), () => obj.Site, "Le site est interdit");
            });
        }
        
        /// <summary>
        /// Applies the patch and saves it through Update.
        /// </summary>
        public async Task PatchSample(LaboratorySampleKey sampleNumber, SamplePatchInfo patch)
        {
            await DoPatchSample(sampleNumber, patch, false);
        }

        /// <summary>
        /// Runs the same patch steps but only validates the result, saving nothing.
        /// </summary>
        public async Task ValidatePatchSample(LaboratorySampleKey sampleNumber, SamplePatchInfo patch)
        {
            await DoPatchSample(sampleNumber, patch, true);
        }

        private async Task DoPatchSample(LaboratorySampleKey sampleNumber, SamplePatchInfo patch, bool validationOnly)
        {
            // An unknown sample number raises DataNotFoundException.
            SampleInfo? sample = await GetByCode(sampleNumber);
            if (sample == null)
            {
                throw new DataNotFoundException();
            }
            // Loads the stored lines so the patch works on the complete set; they are saved again
            // by AfterUpdate through SaveDetails.
            await LoadAnalysis([sample]);
            ValidationResult result = new ValidationResult();
            // Field changes are applied and checked first; any error throws before the detail
            // lines are touched.
            patch.Patch.CheckAndApply(sample, result);
            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
            // With RemoveExistingDetails, every loaded line is dropped before the supplied lines
            // are added.
            if (patch.RemoveExistingDetails && sample.Details != null)
            {
                sample.Details.Clear();
            }
            sample.Details ??= new List<SampleDetailInfo>();
            if (patch.Samples != null)
            {
                foreach (SampleDetailInfo detail in patch.Samples)
                {
                    // Each supplied line replaces any existing line for the same analysis, so a
                    // patch updates an analysis instead of duplicating it.
                    RemoveSample(sample, detail.Analysis);
                    sample.Details.Add(detail);
                }
            }
            if (validationOnly)
            {
                await ValidateUpdate(sampleNumber, sample);
            }
            else
            {
                await Update(sampleNumber, sample);
            }
        }

        /// <summary>
        /// Removes lines whose analysis equals the given one, using ordinal string comparison.
        /// </summary>
        private void RemoveSample(SampleInfo sample, string analysis)
        {
            for (int i = 0; i < sample.Details.Count; i++)
            {
                if (string.Equals(sample.Details[i].Analysis, analysis))
                {
                    sample.Details.RemoveAt(i);
                }
            }
        }
    }
}
