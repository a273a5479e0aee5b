/*
 * Validates a fermentation monitoring post before it is saved, adding every problem found to the
 * ValidationResult rather than stopping at the first. It first checks the type and date and
 * returns early when no tank entry is given. Otherwise it loads all named tanks in one query. Per
 * tank entry it checks the code, the hour, whether the tank exists and is not empty at that
 * moment, and whether each analysis code and value fits the sample group of the monitoring type.
 * Sample numbers are collected during that loop and verified together afterwards, as are the
 * user's rights on the tanks' sites.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using Id.Common.Condition;
using Id.Common.Validation;
using System.Collections.Frozen;
using static Id.Common.Validation.Validation;
using static Id.Cuverie.Info.Business.Security.UserHelper;

namespace Id.Cuverie.Info.Business.Laboratory.Fermentation
{
    /// <summary>
    /// Each check appends failures and does not throw, so callers receive the full list of problems
    /// in one pass.
    /// </summary>
    internal class FermentationMonitoringPostValidator : AbstractAsyncValidator<FermentationMonitoringPostInfo>
    {
        private readonly IDalCuverie dal;

        public FermentationMonitoringPostValidator(IDalCuverie dal)
        {
            this.dal = dal;
        }

        protected override async Task DoValidation(FermentationMonitoringPostInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Validation.Check(result, Conditions.IsInEnum<FermentationMonitoringType>(), () => obj.FermentationType, "Le type de suivi est invalide");
            Validation.Check(result, Conditions.IsRequired<DateOnly>(), () => obj.MonitoringDate, "La date de suivi est obligatoire");
            // Without tanks there is nothing else to check, so one failure is added and the rest
            // is skipped.
            if (obj.Tanks == null || obj.Tanks.Count == 0)
            {
                result.AddFailure(new ValidationFailure("Aucune information de suivi n'est fournie"));
                return;
            }

            // The sample group depends only on the monitoring type, so it is resolved once and
            // shared by every CheckAnalysis call.
            SampleGroupInfo sampleGroup = await new FermentationParametersHelper(dal)
                .GetSampleGroup(obj.FermentationType);
            SampleTypeChecker checker = new SampleTypeChecker();

            IList<cuve> tanks = await GetAllTanks(obj.Tanks);
            // Keyed by tank code for the per-entry lookup below; only tanks found in the database
            // are in it.
            IDictionary<string, cuve> tankObjects = tanks.ToFrozenDictionary(t => t.CODCUV_CU, t => t);

            // Pairs of tank code and sample number, gathered here and checked in one query by
            // CheckSamples.
            IList<Tuple<string, string>> samplesPerTank = new List<Tuple<string, string>>();

            WineTankInformationsProvider informationsProvider = new WineTankInformationsProvider(dal);
            foreach (FermentationMonitoringTank tankInfos in obj.Tanks)
            {
                Validation.Check(result, Conditions.IsRequired<string>(), () => tankInfos.Code, "Le code cuve est obligatoire");
                if (!string.IsNullOrEmpty(tankInfos.SampleNumber))
                {
                    samplesPerTank.Add(new Tuple<string, string>(tankInfos.Code, tankInfos.SampleNumber));
                }
                Validation.Check(result, Conditions.IsRequired<TimeOnly>(), () => tankInfos.Hour, "L'heure de suivi est obligatoire");

                // A null code skips the lookup and falls through to the "does not exist" failure,
                // on top of the required-code failure.
                if (tankInfos.Code != null && tankObjects.TryGetValue(tankInfos.Code, out cuve? tank))
                {
                    // The volume is evaluated at the monitoring date combined with this entry's
                    // hour, so a tank emptied later that day still passes for an earlier hour.
                    DateTime hourDate = new DateTime(obj.MonitoringDate, tankInfos.Hour);
                    WineTankInformationsProvider.VolumeProduct winfo = await informationsProvider
                        .GetVolumeProduct(tank, hourDate, null, true);
                    if (winfo.Volume <= 0)
                    {
                        result.AddFailure(new ValidationFailure("La cuve " + tankInfos.Code + " est vide"));
                    }
                }
                else
                {
                    result.AddFailure(new ValidationFailure("La cuve " + tankInfos.Code + " n'existe pas"));
                }

                // Analyses are checked even when the tank was not found, so all their errors are
                // reported as well.
                await CheckAnalysis(result, tankInfos, sampleGroup, checker);
            }

            // Only found tanks take part in the site check; unknown codes were already reported
            // above.
            await CheckSites(result, tanks);
            await CheckSamples(result, samplesPerTank);
        }

        private async Task<IList<cuve>> GetAllTanks(IList<FermentationMonitoringTank> tanks)
        {
            // The codes are passed as they are, so null codes go into the query too.
            IEnumerable<string> codes = tanks.Select(t => t.Code);

            IList<cuve>? result = await ManagerFactory.GetManager<ITankManager>().GetQuery(dal.Dal)
                .Where(c => codes.Contains(c.CODCUV_CU)).ReadOnly().ToListAsync();

            // Falls back to an empty list so that callers can iterate the result without a null
            // check.
            return result ?? Array.Empty<cuve>();
        }

        private async Task CheckSites(ValidationResult result, IEnumerable<cuve> tanks)
        {
            // Each site is checked once, however many tanks sit on it.
            IList<string> sites = tanks.Select(c => c.CODSIT_SE).Distinct().ToList();
            SiteRightsEvaluator siteEvaluator = new SiteRightsEvaluator(dal, CreateUserContext());
            IList<string> nonAuthorizedSites = await siteEvaluator.GetNonAuthorizedSites(sites);
            if (nonAuthorizedSites != null && nonAuthorizedSites.Count > 0)
            {
                // All unauthorized sites are reported together in a single failure.
                result.AddFailure(new ValidationFailure("Des cuves sont sur des sites non autorisés (" 
                    + string.Join(", ", nonAuthorizedSites) + ")"));
            }
        }

        private async Task CheckSamples(ValidationResult result, IList<Tuple<string, string>> samplesPerTank)
        {
            if (samplesPerTank.Count == 0)
            {
                return;
            }
            // One query covers every sample number instead of one query per tank.
            IList<string> sampleNumbers = samplesPerTank.Select(x => x.Item2).ToList();

            IDictionary<string, anaeche> headers = (await ManagerFactory.GetManager<ISampleHeaderManager>()
                .GetQuery(dal.Dal).Where(s => sampleNumbers.Contains(s.NUMECH_AE)).ReadOnly().ToListAsync())
                .ToDictionary(s => s.NUMECH_AE, s => s);

            foreach (Tuple<string, string> x in samplesPerTank)
            {
                // Found sample: it must belong to the same tank as the entry. For example, tank
                // "C1" with a sample whose header names "C2" gives a mismatch failure.
                if (headers.TryGetValue(x.Item2, out anaeche header))
                {
                    if (x.Item1 != header.CODCUV_CU)
                    {
                        result.AddFailure(new ValidationFailure($"L'échantillon {x.Item2} est associé à la cuve {header.CODCUV_CU} et non à la {x.Item1}"));
                    }
                }
                else
                {
                    result.AddFailure(new ValidationFailure("L'échantillon " + x.Item2 + " n'existe pas"));
                }
            }
        }

        private async Task CheckAnalysis(ValidationResult result, FermentationMonitoringTank tankInfos, SampleGroupInfo sampleGroup, SampleTypeChecker checker)
        {
            if (tankInfos.Analysis == null || tankInfos.Analysis.Count == 0)
            {
                return;
            }

            foreach (FermentationAnalysis analysis in tankInfos.Analysis)
            {
                Validation.Check(result, Conditions.IsRequired<string>(), () => analysis.Code, "Le code analyse est obligatoire");
                // The missing code is already reported by the check above; without it the type
                // cannot be looked up.
                if (string.IsNullOrEmpty(analysis.Code))
                {
                    continue;
                }

                // Only analysis types of the fermentation type's sample group are accepted.
                SampleTypeInfo? type = sampleGroup.AnalysisTypes.FirstOrDefault(a => a.Code.Equals(analysis.Code));
                if (type is null)
                {
                    result.AddFailure(new ValidationFailure("Le code analyse " + analysis.Code 
                        + " n'existe pas ou ne fait pas partie du groupe " + sampleGroup.Code));
                }
                else if (!checker.Check(type, analysis.Value, out string err))
                {
                    result.AddFailure(new ValidationFailure(err));
                }
            }
        }
    }
}
