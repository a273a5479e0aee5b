/*
 * Validates one composition line of a compartment. Third party, vineyard, grape variety, fraction
 * type, appellation and origin must each be filled and must exist in their reference table. The
 * company is checked only when given, and the grape variety must be linked to the vineyard. Checks
 * run one after another and all write into the same ValidationResult, so one call can report
 * several failures. Because Operation is a required property, it has to be set when the validator
 * is constructed.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Base;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Validation;
using System.Threading;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Operation;
using System;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Validator
{
	public class IoMovementCompartmentCompositionInfoValidator : AbstractAsyncValidator<IoMovementCompartmentCompositionInfo>
    {
        protected IDalCuverie dal;

        public IoMovementCompartmentCompositionInfoValidator(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Required and init-only: it must be given in the object initializer and cannot be changed
        /// afterwards.
        /// </summary>
        public required OperationInfo Operation { get; init; }

        protected override async Task DoValidation(IoMovementCompartmentCompositionInfo obj, ValidationResult result, CancellationToken cancellationToken=default)
        {
            // Unlike the compartment validator, this prefix carries no number, so failures from
            // different lines of one compartment read the same.
            string errorMessageFormat = "[Composition compartiment] {0}";

            //---------------------------------------
            // L'objet est valide
            Validation.Check(result, Conditions.IsRequired<string>(),()=>obj.Third , string.Format(errorMessageFormat, "Le tiers est obligatoire"));
            // The existence check is not skipped when the required check above fails; both are
            // evaluated for the same value.
            await Validation.CheckAsync(result, new DataExistsCondition<tiers>(this.dal.Dal), new ThirdPk() { Code = obj.Third }, "Third", string.Format(errorMessageFormat, "Le tiers n'existe pas"));

            Validation.Check(result, Conditions.IsRequired<string>(),()=>obj.Vineyard , string.Format(errorMessageFormat, "Le cru est obligatoire"));
            await Validation.CheckAsync(result, new DataExistsCondition<cru>(this.dal.Dal), new VineyardPk() { Code = obj.Vineyard }, "Vineyard", string.Format(errorMessageFormat, "Le cru n'existe pas"));

            Validation.Check(result, Conditions.IsRequired<string>(),()=>obj.GrapeVariety , string.Format(errorMessageFormat, "Le cépage est obligatoire"));
            await Validation.CheckAsync(result, new DataExistsCondition<cepage>(this.dal.Dal), new GrapePk() { Code = obj.GrapeVariety }, "GrapeVariety", string.Format(errorMessageFormat, "Le cépage n'existe pas"));

            Validation.Check(result, Conditions.IsRequired<string>(),()=>obj.FractionType , string.Format(errorMessageFormat, "Le type de fraction est obligatoire"));
            await Validation.CheckAsync(result, new DataExistsCondition<fractyp>(this.dal.Dal), new SplittingTypePk() { Code = obj.FractionType }, "FractionType", string.Format(errorMessageFormat, "Le type de fractionnement n'existe pas"));

            Validation.Check(result, Conditions.IsRequired<string>(),()=>obj.Appellation , string.Format(errorMessageFormat, "L'appellation est obligatoire"));
            await Validation.CheckAsync(result, new DataExistsCondition<appell>(this.dal.Dal), new AppellationPk() { Code = obj.Appellation }, "Appellation", string.Format(errorMessageFormat, "L'appellation n'existe pas"));

            Validation.Check(result, Conditions.IsRequired<string>(),()=>obj.Origin , string.Format(errorMessageFormat, "L'origine est obligatoire"));
            await Validation.CheckAsync(result, new DataExistsCondition<origine>(this.dal.Dal), new OriginPk() { Code = obj.Origin }, "Origin", string.Format(errorMessageFormat, "L'origine n'existe pas"));

            // The marc number is only required; unlike the codes above, it has no existence check.
            Validation.Check(result, Conditions.IsRequired<string>(),()=>obj.MarcNumber , string.Format(errorMessageFormat, "Le numéro de marc est obligatoire"));

            // The company is optional and is looked up only when a code is given.
            if (!string.IsNullOrEmpty(obj.Company))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<societe>(this.dal.Dal), new CompanyPk() { Code = obj.Company }, "Company", string.Format(errorMessageFormat, "La société n'existe pas"));
            }

            Validation.Check(result, Conditions.IsRequired<decimal>(),()=>obj.Volume , string.Format(errorMessageFormat, "Le volume est obligatoire"));

            //------------------------------------
            // Le cépage est bien associé au cru
			if (!await ManagerFactory.GetManager<IVineyardGrapeManager>().CheckIfExistsAsync(dal.Dal, new VineyardGrapePk() { Vineyard = obj.Vineyard, GrapeVariety = obj.GrapeVariety }))
            {
                // The link check uses the vineyard and grape variety pair as its key and runs
                // regardless of earlier failures. For example, grape X on vineyard Y with no such
                // pair yields "Le cépage X n'existe pas pour le cru Y".
                result.AddFailure(new ValidationFailure(String.Format("Le cépage {0} n'existe pas pour le cru {1}", obj.GrapeVariety, obj.Vineyard)));
            }
		}
    }
}
