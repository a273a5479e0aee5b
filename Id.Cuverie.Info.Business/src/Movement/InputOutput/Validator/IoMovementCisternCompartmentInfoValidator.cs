/*
 * Validates one cistern compartment of an input/output movement, adding every failure to the
 * shared ValidationResult instead of stopping at the first. Required scalar fields are checked
 * first. The optional claim is then checked for existence and for an end year earlier than the
 * current year from the tenant parameters. Next, each composition line goes through the
 * composition validator primed with the compartment's operation, and each line ending goes through
 * the line-end validator. Finally, each analysis value is checked against the rules of its sample
 * type.
 */
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Validation;
using System.Threading;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using static Id.Common.Validation.Validation;
using System;
using Id.Common.Mapping;
using System.Security.Cryptography;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Validator
{
	public class IoMovementCisternCompartmentInfoValidator : AbstractAsyncValidator<IoMovementCisternCompartmentInfo>
    {
        protected IDalCuverie dal;

        public IoMovementCisternCompartmentInfoValidator(IDalCuverie dal)
        {
            this.dal = dal;
        }

        protected override async Task DoValidation(IoMovementCisternCompartmentInfo obj, ValidationResult result, CancellationToken cancellationToken=default)
        {
            // Example: compartment 3 gives "[Compartiment citerne n°3] {0}", and each check below
            // puts its own text into {0}. The claim, analysis and value failures further down do
            // not use this prefix.
            string errorMessageFormat = "[Compartiment citerne n°" + obj.CompartmentNumber.ToString() + "] {0}";

            //---------------------------------------
            // L'objet est valide
            Validation.Check(result, Conditions.IsRequired<int>(), () => obj.CompartmentNumber, string.Format(errorMessageFormat, "Le numéro de compartiment est obligatoire"));
            Validation.Check(result, Conditions.IsRequired<decimal>(),()=>obj.Pigeage , string.Format(errorMessageFormat, "Le pigeage est obligatoire"));

            // The claim is optional; its existence and its activity are checked only when a code
            // is given.
            if (!string.IsNullOrEmpty(obj.Claim))
            {
                await CheckAsync(result, new DataExistsCondition<revend>(this.dal.Dal), new ProductClaimPk() { Code = obj.Claim }, "Claim", string.Format(errorMessageFormat, "La revendication n'existe pas"));

                IProductClaimManager manager = ManagerFactory.GetManager<IProductClaimManager>();
                ApplicationParameters parametersHandler = ParametersHandler.GetInstance(this.dal.Tenant);

                revend? claim = await manager.GetByCode(this.dal.Dal, new ProductClaimPk { Code = obj.Claim }).GetObjectAsync();
                // The claim is fetched separately from the existence check above, so an unknown
                // code yields null here and only the existence failure is added. Both years go
                // through int.Parse, so a non-numeric value throws instead of adding a failure. An
                // end year one below the current year adds the inactive-claim failure, while an
                // equal year passes.
                if (claim != null && !string.IsNullOrEmpty(claim.ANNFIN_RV) && (int.Parse(claim.ANNFIN_RV) < int.Parse(await parametersHandler.GetYear())))
                {
                    result.AddFailure(new ValidationFailure("Cette revendication n'est plus active depuis " + claim.ANNFIN_RV));
                }
            }

            Validation.Check(result, Conditions.IsRequired<decimal>(),()=>obj.Volume , string.Format(errorMessageFormat, "Le volume est obligatoire"));
            Validation.Check(result, Conditions.IsRequired<decimal>(),()=>obj.RealVolume , string.Format(errorMessageFormat, "Le volume réel est obligatoire"));
            Validation.Check(result, Conditions.IsRequired<decimal>(),()=>obj.ProfitLossVolume , string.Format(errorMessageFormat, "Le volume de perte de profit est obligatoire"));
            Validation.Check(result, Conditions.IsRequired<bool>(),()=>obj.ProfitLossJustified, string.Format(errorMessageFormat, "La justification de perte de profit est obligatoire"));

            // The operation is loaded once per compartment from obj.Operation and shared by every
            // composition line, because the composition validator requires it through its
            // init-only Operation property.
            if (obj.Composition != null)
            {
                OperationWorker worker = new OperationWorker(this.dal);
                OperationInfo operation = await worker.GetByCode(new OperationKey() { Code = obj.Operation });
                IoMovementCompartmentCompositionInfoValidator cisternCompositionValidator = new IoMovementCompartmentCompositionInfoValidator(this.dal) { Operation = operation };
                foreach (IoMovementCompartmentCompositionInfo compartmentComposition in obj.Composition)
                {
                    // All lines write into the same result, so a failure in one line does not stop
                    // the next line being validated.
                    await cisternCompositionValidator.Validate(compartmentComposition, result);
                }
            }

            if (obj.Endings != null)
            {
                IoMovementLineEndValidator movementLineEndValidator = new IoMovementLineEndValidator(this.dal);
                foreach (IoMovementLineEnd ending in obj.Endings)
                {
                    await movementLineEndValidator.Validate(ending, result);
                }
            }

            // Analyse
            SampleTypeChecker sampleTypeChecker = new SampleTypeChecker();
            ISampleTypeManager sampleCodeManager = ManagerFactory.GetManager< ISampleTypeManager>();
            if (obj.Analysis != null)
            {
                foreach (IoMovementSampleInfo ioSample in obj.Analysis)
                {
                    // Each analysis line is looked up by its sample code. An unknown code adds a
                    // failure keyed on that code, and its value is not checked.
                    anatyp? sample = await sampleCodeManager.GetByCode(this.dal.Dal, new SampleTypePk() { Code = ioSample.SampleCode }).GetObjectAsync();

                    if (sample != null)
                    {
                        SampleTypeInfo analyseType = MapperFacade.Map<anatyp, SampleTypeInfo>(sample);

                        string errorMessage = "";
                        // Check returns the reason the value does not fit the sample type through
                        // errorMessage, and that text becomes the failure message attached to the
                        // value.
                        if (!sampleTypeChecker.Check(analyseType, ioSample.SampleValue, out errorMessage))
                        {
                            result.AddFailure(new ValidationFailure("valeur",ioSample.SampleValue,errorMessage));
                        }
                    }
                    else
                    {
                        result.AddFailure(new ValidationFailure("analyse", ioSample.SampleCode, "Le code analyse ne correspond à aucune analyse connue"));
                    }
                }
            }
        }
    }
}
