/*
 * Validates an input/output movement in one pass that fills one shared ValidationResult. The date
 * and the site are checked as required, and a non-empty site is then looked up and matched against
 * the current user's authorized sites. After that, every cistern compartment goes to a compartment
 * validator that writes into the same result. A movement with no compartment gets one failure and
 * stops there, so no compartment check runs for it.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Validation;
using System;
using System.Threading;
using System.Threading.Tasks;
using static Id.Common.Validation.Validation;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Validator
{
    /// <summary>
    /// Checks an input/output movement: the header fields, the site and every cistern compartment.
    /// Failures are collected in the result, not thrown.
    /// </summary>
    public class IoMovementInfoValidator : AbstractAsyncValidator<IoMovementInfo>
    {
        protected IDalCuverie dal;

        public IoMovementInfoValidator(IDalCuverie dal)
        {
            this.dal = dal;
        }

        protected override async Task DoValidation(IoMovementInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Validation.Check(result, Conditions.IsRequired<DateTime>(), () => obj.MovementInstant, "La date est obligatoire");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Site, "Le site est obligatoire");
            // The lookup and rights checks run only for a non-empty site, because an empty one has
            // already failed the required check above and is reported once.
            if (!string.IsNullOrEmpty(obj.Site))
            {
                // Existence goes through the underlying data access, dal.Dal, with a primary key
                // built from the site code.
                await CheckAsync(result, new DataExistsCondition<site>(dal.Dal), new SitePk { Code = obj.Site }, "Site", "Le site n'existe pas");
                await CheckAsync(result, new SiteAuthorizedCondition(dal), obj.Site, "Site", "Le site est interdit");
            }
            // A movement without compartment has nothing to book.
            if (obj.CisternCompartments == null || obj.CisternCompartments.Count == 0)
            {
                result.AddFailure(new ValidationFailure("Le mouvement doit comporter au moins un compartiment"));
                return;
            }
            // One compartment validator serves every compartment, and failures pile up in result
            // instead of ending the loop, so a single call reports the faults of all compartments.
            var compartmentValidator = new IoMovementCisternCompartmentInfoValidator(dal);
            foreach (var compartment in obj.CisternCompartments)
            {
                await compartmentValidator.Validate(compartment, result);
            }
        }
    }
}
