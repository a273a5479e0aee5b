/*
 * Validates a SampleAnalysis asynchronously and collects every failure in the ValidationResult
 * passed in by the base validator. It checks that the object is not null and that its analysis
 * code exists as a sample type. It checks the first letter of the sampling prefix against a fixed
 * set, the presence and length of the value, and IdMaison against the text of a configured
 * parameter.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleAnalysisValidator : AbstractAsyncValidator<SampleAnalysis>
    {
        private readonly ILanteNiaDal dal;

        public SampleAnalysisValidator(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        protected async override Task DoValidation(SampleAnalysis obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // The checks below read the object through obj?. so that a null object reaches them as
            // null values instead of being dereferenced.
            Check(result, Conditions.IsNotNull<SampleAnalysis>(), obj, nameof(SampleAnalysis), $"L'objet {nameof(SampleAnalysis)} ne peut pas être null");
            // The code is wrapped in a SampleTypePk so the existence condition can look up an
            // anatyp row through the injected dal.
            await CheckAsync(result, new DataExistsCondition<anatyp>(dal), new SampleTypePk() { Code = obj?.CodeAnalyse }, nameof(SampleAnalysis.CodeAnalyse), "Le code d'analyse n'existe pas");
            // Only the first character of the prefix is tested, so "B12" passes and "X12" fails.
            Check(result, Conditions.IsIn(new[] { "B", "C", "E", "R", "T", "V" }), obj?.PrelevPrefixe[0].ToString(), nameof(SampleAnalysis.PrelevPrefixe), "Le prefixe de prelevement est incorrect.");
            Check(result, Conditions.IsRequired<string>(), obj?.Valeur, nameof(SampleAnalysis.Valeur), "La valeur d'analyse de l'echantillon doit etre renseignee.");
            // The length rule runs only when a value is present, so a missing value is not also
            // checked for length.
            if (!string.IsNullOrEmpty(obj?.Valeur))
            {
                Check(result, Conditions.LengthIsAtMost(10), obj?.Valeur, nameof(SampleAnalysis.Valeur), "La valeur d'analyse de l'echantillon doit etre de 10 caracteres maximum.");
            }
            
            var code = (await ManagerFactory
                .GetManager<IParamcatManager>()
                .GetParam(dal, "MAI_SOLULA", "01"))?.VATEXT_PC;
            // When the parameter has no text or the sample has no IdMaison, no check is made;
            // otherwise the two must match exactly.
            if (!string.IsNullOrEmpty(code) && !string.IsNullOrEmpty(obj?.IdMaison))
            {
                if (obj?.IdMaison != code)
                {
                    result.AddFailure(new ValidationFailure(nameof(SampleAnalysis.IdMaison), obj?.IdMaison ?? null, "L'identifiant de maison est incorrect."));
                }
            }
        }

        
    }
}
