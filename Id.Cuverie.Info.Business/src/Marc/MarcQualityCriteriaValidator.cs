/*
 * Checks a MARC quality criterion before it is saved. The year, criterion code, value code,
 * third-party code and marc number are all required. The criterion, value and third-party codes
 * must also match existing records, looked up through the data access passed to the constructor.
 * The year and marc number get only the required check.
 */
using Id.Common.Validation;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.Validation;
using static Id.Common.Condition.Conditions;
using static Id.Common.Validation.Validation;

namespace Id.Cuverie.Info.Business.Marc
{
    /// <summary>
    /// Validation pour les critères qualitatifs MARC
    /// </summary>
    public class MarcQualityCriteriaValidator : AbstractAsyncValidator<MarcQualityCriteriaInfo>
    {
        /// <summary>
        /// Used to build the record-existence condition for each of the three lookups in
        /// DoValidation.
        /// </summary>
        protected ILanteNiaDal dal;

        public MarcQualityCriteriaValidator(ILanteNiaDal dal)
            => this.dal = dal;

        /// <summary>
        /// Checks run in a fixed order, and each one reports into the shared result. The lambda or
        /// nameof argument names the property that a message belongs to.
        /// </summary>
        protected override async Task DoValidation(MarcQualityCriteriaInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // Vérification année
            Validation.Check(result, IsRequired<string>(), () => obj.Year, "L'année est obligatoire");

            // Vérification critère
            Validation.Check(result, IsRequired<string>(), () => obj.Criterion, "Le code du critère est obligatoire");
            await CheckAsync<IPrimaryKey<Data.Entities.Model.pcritqu>>(result, new DataExistsCondition<Data.Entities.Model.pcritqu>(dal), new QualityCriterionPk { Code = obj.Criterion }, nameof(obj.Criterion), "Le code du critère n'existe pas");

            // Vérification valeur
            Validation.Check(result, IsRequired<string>(), () => obj.Value, "Le code valeur est obligatoire");
            // The value key pairs the criterion code with the value code. A value code that exists
            // only under a different criterion therefore fails as not found.
            await CheckAsync<IPrimaryKey<Data.Entities.Model.pcritva>>(result, new DataExistsCondition<Data.Entities.Model.pcritva>(dal), new QualityCriterionValuePk { Criterion = obj.Criterion, Code = obj.Value }, nameof(obj.Value), "Le code valeur n'existe pas");

            // Vérification tiers
            Validation.Check(result, IsRequired<string>(), () => obj.Third, "Le code tiers est obligatoire");
            // Third-party codes are checked against the tiers table using its own key type.
            await CheckAsync<IPrimaryKey<tiers>>(result, new DataExistsCondition<tiers>(dal), new Id.Cuverie.Data.Entities.Manager.Third.ThirdPk { Code = obj.Third }, nameof(obj.Third), "Le code tiers n'existe pas");

            // Vérification numéro marc
            Validation.Check(result, IsRequired<string>(), () => obj.Marc, "Le numéro de marc est obligatoire");
        }
    }
}
