/*
 * Validates a quality criterion asynchronously, adding a failure message to the supplied result
 * for each broken rule rather than stopping at the first. Code, labels and data type are always
 * checked; numeric length and bound rules apply only when constraints exist and the type is
 * Numeric, and value-list rules apply only when the type is ValueList and values are present.
 */
using Id.Common.Collections;
using Id.Common.Condition;
using Id.Cuverie.Model.Criterion;
using BriroDor.Base;
using Id.Common.Validation;

namespace Id.Cuverie.Info.Business.Criterion
{
    public class QualityCriterionInfoValidator : AbstractAsyncValidator<QualityCriterionInfo>
    {
        private ILanteNiaDal dal;

        public QualityCriterionInfoValidator(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        protected override async Task DoValidation(QualityCriterionInfo obj, ValidationResult result,
            CancellationToken cancellationToken = default)
        {
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Code, "Le code est obligatoire");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Label, "Le libellé est obligatoire");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.ShortLabel, "Le libellé réduit est obligatoire");

            Validation.Check(result, Conditions.IsRequired<QualityCriterionDataType>(), () => obj.DataType, "Le type de donnée est obligatoire");
            // Both conditions run, so a data type outside the enum's defined members fails even
            // when it is present.
            Validation.Check(result, Conditions.IsInEnum<QualityCriterionDataType>(), () => obj.DataType, "Le type de donnée est invalide");

            // Without constraints no numeric rule is checked, even for a Numeric criterion.
            if (obj.Constraints != null)
            {
                if (obj.DataType == QualityCriterionDataType.Numeric)
                {
                    // Minimum and maximum bounds are required only when values are blocked, and
                    // both are held as strings.
                    if (obj.Constraints.BlockedValue)
                    {
                        Validation.Check(result, Conditions.IsRequired<string>(), obj.Constraints.MinValue, "Constraints.MinValue",
                            "La borne minimale est obligatoire");
                        Validation.Check(result, Conditions.IsRequired<string>(), obj.Constraints.MaxValue, "Constraints.MaxValue",
                            "La borne maximale est obligatoire");
                    }

                    // A zero or negative integer length fails here.
                    Validation.Check(result, Conditions.IsGreaterOrEqualTo<int>(1), (int)obj.Constraints.Integerlength, "Constraints.Integerlength",
                        "La longueur est incorrecte");

                    // Total length is capped at 20: for example, 15 integer plus 6 decimal gives
                    // 21 and fails, while 14 plus 6 passes.
                    if (obj.DataType == QualityCriterionDataType.Numeric &&
                        obj.Constraints.Integerlength + obj.Constraints.DecimalLength > 20)
                    {
                        result.AddFailure(new ValidationFailure(
                            "La longueur totale (partie entière + partie décimale) ne doit pas excéder 20 caractères"));
                    }

                    // An integer length over 20 on its own adds a separate message of its own.
                    if (obj.DataType == QualityCriterionDataType.Numeric && obj.Constraints.Integerlength > 20)
                    {
                        result.AddFailure(new ValidationFailure(
                            "La longueur totale ne doit pas excéder 20 caractères"));
                    }
                }
            }

            if (obj.DataType == QualityCriterionDataType.ValueList)
            {
                if (obj.Values != null)
                {
                    CheckValues(obj.Values, result);
                }
            }
        }

        /// <summary>
        /// Each value needs a code and a label, and duplicate codes produce a single failure for
        /// the whole list, however many of them repeat.
        /// </summary>
        private void CheckValues(IList<QualityCriterionValueInfo> values, ValidationResult result)
        {
            foreach (var value in values)
            {
                Validation.Check(result, Conditions.IsRequired<string>(), value.ValueCode, "Value.ValueCode", "Le code de la valeur est obligatoire");
                Validation.Check(result, Conditions.IsRequired<string>(), value.Label, "Value.Label", "Le libellé de la valeur est obligatoire");
            }

            // Duplicates are judged by ValueCode only, so equal labels are allowed.
            var duplicates = values.ContainsDuplicates(v => v.ValueCode);
            if (duplicates)
            {
                result.AddFailure(new ValidationFailure(
                    "Les codes doivent être différents dans la liste des valeurs de critère"));
            }
        }
    }
}
