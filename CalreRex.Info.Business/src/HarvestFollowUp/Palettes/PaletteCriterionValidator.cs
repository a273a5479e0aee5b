/*
 * Validates a palette's list of criteria for the current user. The user must pass
 * ProfileHelper.HasProfile, or a SecurityException is thrown instead of a failure being recorded.
 * Each listed criterion must exist as a quality criterion, and changing it is limited to the
 * workflow steps mapped to its PRFMCU_CQ code. Its value must also pass CriterionChecker, and
 * every active mandatory criterion must be present with a non-empty value. Failures are collected
 * on the ValidationResult so several problems are reported together, and previousCriteria decides
 * which entries count as changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    internal class PaletteCriterionValidator
        : AbstractAsyncValidator<IList<PaletteCriterionInfo>>
    {
        private ILanteNiaDal dal;

        /// <summary>
        /// Created once per validator from the same dal and reused for every criterion in the list.
        /// </summary>
        private ICache<IPrimaryKey<pcritqu>, pcritqu> critCache;

        /// <summary>
        /// The criteria that were active before this change, or null when there were none; only
        /// HasValueChanged reads it.
        /// </summary>
        private readonly IList<PaletteCriterionInfo>? previousCriteria;

        public PaletteCriterionValidator(
            ILanteNiaDal dal,
            IList<PaletteCriterionInfo>? previousCriteria)
        {
            this.dal = dal;
            this.critCache = ManagerFactory.CreateDataCache<pcritqu, IQualityCriterionManager>(dal);
            this.previousCriteria = previousCriteria;
        }

        // Mapping between the criterion and the min profile needed to update this criterion
        private static IDictionary<string, WorkflowStep[]> ProfilesNeeded = new Dictionary<string, WorkflowStep[]>
        {
            { "VIG", new [] { WorkflowStep.Vignes, WorkflowStep.Administration, WorkflowStep.Supervision } },
            { "QUA", new[] { WorkflowStep.Quai, WorkflowStep.Administration, WorkflowStep.Supervision } },
            { "DEP", new [] { WorkflowStep.Depot, WorkflowStep.Administration, WorkflowStep.Supervision } },
            { "LOT", new [] { WorkflowStep.Batches, WorkflowStep.Administration, WorkflowStep.Supervision } },
            { "QLO", new [] { WorkflowStep.Quai, WorkflowStep.Batches, WorkflowStep.Administration, WorkflowStep.Supervision } },
        };

        protected override async Task DoValidation(
            IList<PaletteCriterionInfo>? obj,
            ValidationResult result,
            CancellationToken cancellationToken = default)
        {
            var context = UserHelper.CreateUserContext();
            var profile = new ProfileHelper(this.dal, context);
            // The profile check throws instead of adding a failure, so a user without a profile
            // gets no per-criterion messages.
            if (!await profile.HasProfile())
            {
                throw new SecurityException($"L'utilisateur {context.User} doit avoir un profil cueillette");
            }

            // A null list skips the per-criterion checks but still goes through the mandatory
            // check, where each mandatory criterion is reported as not specified.
            if (obj != null)
            {
                foreach (var crit in obj)
                {
                    await this.ValidateCriterion(crit, profile, result);
                }
            }

            await this.ValidateMandatoryCriteria(obj, result);
        }

        private async Task ValidateCriterion(
            PaletteCriterionInfo obj,
            ProfileHelper profile,
            ValidationResult result)
        {
            // An unknown code adds one failure and skips the profile and value checks for that
            // entry.
            var crit = await this.critCache.Get(new QualityCriterionPk { Code = obj.Criterion });
            if (crit == null)
            {
                result.AddFailure(new ValidationFailure("Critere", obj.Criterion, "Le critère n'existe pas"));
            }
            else
            {
                await CheckCriterionProfile(obj, crit, profile, result);
                var checker = new CriterionChecker(this.dal);
                var check = await checker.Check(crit, obj.Value);
                // Check returns a pair: when Item1 is false, the value is rejected and Item2 is
                // the message recorded against the Valeur field.
                if (!check.Item1)
                {
                    result.AddFailure(new ValidationFailure("Valeur", obj.Value, check.Item2));
                }
            }
        }

        private async Task CheckCriterionProfile(
            PaletteCriterionInfo obj,
            pcritqu crit,
            ProfileHelper profileHelper,
            ValidationResult result)
        {
            // Unchanged values skip the profile check, so criteria carried over from the previous
            // set don't fail for a user who is not allowed to edit them.
            if (!this.HasValueChanged(obj))
            {
                return;
            }

            // The criterion's PRFMCU_CQ selects the allowed workflow steps, and a code missing
            // from ProfilesNeeded places no limit on who may change it. For example, a QLO
            // criterion may be changed by Quai, Batches, Administration or Supervision.
            if (ProfilesNeeded.TryGetValue(crit.PRFMCU_CQ, out var profiles))
            {
                if (!await profileHelper.IsOneOfAuthorized(profiles))
                {
                    result.AddFailure(
                        new ValidationFailure(
                            $"Le critère {crit.LIBCRQ_CQ} ({crit.CODCRQ_CQ}) ne peut pas être mis à jour par cet utilisateur"));
                }
            }
        }

        private bool HasValueChanged(PaletteCriterionInfo obj)
        {
            var match = this.previousCriteria?
                            .FirstOrDefault(x => x.Criterion == obj.Criterion);
            // A criterion that is not in the previous set, or any criterion when there is no
            // previous set, counts as changed; otherwise values are compared as exact ordinal
            // strings, so "1" and "1.0" differ.
            return match == null || !string.Equals(match.Value, obj.Value);
        }

        private async Task ValidateMandatoryCriteria(
            IList<PaletteCriterionInfo>? obj,
            ValidationResult result)
        {
            var mandatories = await this.GetMandatoryCriteria();
            // With no active mandatory criteria there is nothing to check.
            if (mandatories != null && mandatories.Count == 0)
            {
                return;
            }

            foreach (var crit in mandatories)
            {
                // A mandatory criterion is satisfied only by an entry with the same code and a
                // non-empty value; an entry that is present with an empty value still fails.
                if (obj == null || !obj.Any(
                        c => c.Criterion.Equals(crit.CODCRQ_CQ)
                             && !string.IsNullOrEmpty(c.Value)))
                {
                    result.AddFailure(new ValidationFailure(
                                          $"Le critère obligatoire {crit.LIBCRQ_CQ} ({crit.CODCRQ_CQ}) n'est pas spécifié"));
                }
            }
        }

        private async Task<IList<pcritqu>> GetMandatoryCriteria()
        {
            var findOps = new FindOptions();
            // Only criteria flagged both active and mandatory are loaded, read through the manager
            // on each validation rather than through critCache.
            findOps.Where(Criteria.Equals(PcritquFields.ACTIVE_XX, true))
                    .And(Criteria.Equals(PcritquFields.MCUOBL_CQ, true));

            return await ManagerFactory.GetManager<IQualityCriterionManager>().GetAllAsync(this.dal, findOps);
        }
    }
}
