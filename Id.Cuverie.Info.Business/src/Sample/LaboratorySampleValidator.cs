/*
 * Validates laboratory sample input. The tank, product and analysis group must be given and must
 * exist. A tenant parameter makes the winemaking stage required or optional, and the volume must
 * be positive. Analysis rows are then checked one by one against their analysis type definition,
 * using the sample type manager and one shared SampleTypeChecker. All failures go into the single
 * result passed in, so checks continue after a failure.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Sample;

/// <summary>
/// The wrapper's Dal is used for every lookup and its Tenant selects which parameters apply.
/// </summary>
internal class LaboratorySampleValidator(IDalWrapper dal, SampleInfo previousObject) : AbstractAsyncValidator<SampleInfo>
{
    private readonly IDalWrapper dal = dal;
    private readonly SampleInfo previousObject = previousObject;

    /// <inheritdoc/>
    protected async override Task DoValidation(SampleInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        //Controles techniques
        Validation.Check(result, Conditions.IsRequired<string>(), () => obj.WineTank, "La cuve analysée est obligatoire");
        await CheckAsync(result, new DataExistsCondition<cuve>(this.dal.Dal), new TankPk { Code = obj.WineTank }, "WineTank", "La cuve n'existe pas");
        
        Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Product, "Le produit analysé est obligatoire");
        await CheckAsync(result, new DataExistsCondition<produit>(this.dal.Dal), new ProductPk { Code = obj.Product }, "Product", "Le produit n'existe pas");

        Validation.Check(result, Conditions.IsRequired<string>(), () => obj.AnalysisGroup, "Le groupe d'analyse est obligatoire");
        await CheckAsync(result, new DataExistsCondition<anagrp>(this.dal.Dal), new SampleTypeGroupPk { Code = obj.AnalysisGroup }, "AnalysisGroup", "Le groupe d'analyse n'existe pas");

        // The stage is required only when the tenant's winemaking-stage parameter is set to
        // Mandatory; otherwise it is optional but still checked when given.
        if (await ParametersHandler.GetInstance(this.dal.Tenant).GetWinemakingStage() == Model.Parameter.WinemakingStageKind.Mandatory)
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Stage, "Le stade de vinification est obligatoire");
        if (!string.IsNullOrEmpty(obj.Stage))
            await CheckAsync(result, new DataExistsCondition<stade>(this.dal.Dal), new WinemakingStagePk { Code = obj.Stage }, "Stage", "Le stade de vinification n'existe pas");

        // Zero or a negative volume fails with the required-volume message, so a volume of 0
        // counts as missing.
        Validation.Check(result, Conditions.IsGreaterThan(0M), () => obj.Volume, "Le volume analysé est obligatoire");

        await CheckAnalysis(obj, result);
    }

    private async Task CheckAnalysis(SampleInfo obj, ValidationResult result)
    {
        // A sample with no analysis rows passes this part; only the header checks apply to it.
        if (obj.Details == null || obj.Details.Count == 0)
            return;

        // When every row is blank, the result gets a single Notice-level failure instead of one
        // per row, and no row is checked further.
        if (obj.Details.All(x => string.IsNullOrEmpty(x.Value) || string.IsNullOrWhiteSpace(x.Value)))
        {
            result.AddFailure(new ValidationFailure(nameof(obj.Details), null, "Les valeurs des analyses sont obligatoires", FailureLevel.Notice));
            return;
        }

        // An unknown group was already reported by the existence check above, so the rows are
        // skipped without another failure; the group serves only as this gate.
        SampleGroupInfo? sampleGroup = await GetSampleGroup(obj.AnalysisGroup);
        if (sampleGroup == null)
            return;

        ISampleTypeManager sampleCodeManager = ManagerFactory.GetManager<ISampleTypeManager>();
        IGenericMapper<anatyp, SampleTypeInfo> mapper = new MapperFactory().GetMapper<anatyp, SampleTypeInfo>(true);

        SampleTypeChecker checker = new();
        foreach (var analysis in obj.Details)
        {
            // This is reached only when at least one row has a value, so it flags each remaining
            // blank row individually; a blank value still goes on to the type lookup and check.
            Validation.Check(result, Conditions.IsRequired<string>(), () => analysis.Value, "La valeur d'analyse est obligatoire");

            //Recuperer le code d'analyse
            var sampleType = await sampleCodeManager.GetByCode(this.dal.Dal, new SampleTypePk { Code = analysis.Analysis }).GetObjectAsync(default);
            // An unknown analysis code is reported under the "analyse" key, and the loop moves on
            // to the next row.
            if (sampleType == null)
                result.AddFailure(new ValidationFailure("analyse", analysis.Analysis, $"Le code analyse est inconnu"));
            else
            {
                SampleTypeInfo sampleTypeInfo = mapper.Transform(sampleType);

                // The checker tests the raw string against the mapped type info and supplies the
                // message used when it rejects the value.
                bool isOKValue = checker.Check(sampleTypeInfo, analysis.Value, out string? failureMessage);
                if (!isOKValue)
                    result.AddFailure(new ValidationFailure("valeur", analysis.Value, failureMessage));
            }
        }
    }

    private async Task<SampleGroupInfo?> GetSampleGroup(string analysisGroup)
    {
        ISampleTypeGroupManager sampleGroupManager = ManagerFactory.GetManager<ISampleTypeGroupManager>();
        // A null result is how CheckAnalysis learns that the group does not exist.
        return MapperFacade.Map<anagrp?, SampleGroupInfo>(await sampleGroupManager.GetByCode(this.dal.Dal, new SampleTypeGroupPk { Code = analysisGroup }).GetObjectAsync(default));
    }
}
