/*
 * Checks a raw string value against a quality criterion's data type and constraints. It returns
 * pass or fail along with accumulated French messages. Min, max and length violations fail only
 * when the criterion's BlockedValue flag is set; otherwise they only add a message. A non-numeric
 * number, an unlisted value, an unparsable date or an unknown third party always fails. Third
 * parties are looked up through the data access object.
 */
using System.Globalization;
using System.Text;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Info.Business.Base.Quality;
using Id.Cuverie.Model.Criterion;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Base;

public class CriterionChecker(IDalCuverie dal)
{
    public async Task<CriterionCheckResult> Check(QualityCriterionInfo crit, string value)
    {
        bool result = true;
        bool blocked = crit.Constraints?.BlockedValue ?? false;

        // A null value skips every check and passes with a null message.
        if (value == null)
        {
            return new CriterionCheckResult(true, null);
        }

        StringBuilder sb = new StringBuilder();
        
        switch (crit.DataType)
        {
            case QualityCriterionDataType.Numeric:
                // Parsing uses the invariant culture without thousands separators. So "12.5"
                // parses, but "12,5" does not and is always rejected.
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    if (!string.IsNullOrEmpty(crit?.Constraints?.MinValue))
                    {
                        // The bound is parsed the same way. A bound that is not an invariant
                        // number throws here.
                        double min = double.Parse(crit?.Constraints.MinValue, CultureInfo.InvariantCulture);

                        if (number < min)
                        {
                            sb.Append("La valeur saisie est inférieure au minimum autorisé ")
                                .Append(crit?.Constraints.MinValue);
                            if (blocked)
                            {
                                result = false;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(crit?.Constraints?.MaxValue))
                    {
                        double max = double.Parse(crit?.Constraints.MaxValue,
                            CultureInfo.InvariantCulture);

                        if (number > max)
                        {
                            sb.Append("La valeur saisie est supérieur au maximum autorisé ")
                                .Append(crit?.Constraints.MaxValue);
                            if (blocked)
                            {
                                result = false;
                            }
                        }
                    }
                }
                else
                {
                    sb.Append("La valeur saisie n'est pas une donnée numérique");
                    result = false;
                }

                break;
            case QualityCriterionDataType.Alphanumeric:
                if (!string.IsNullOrEmpty(crit?.Constraints?.MinValue))
                {
                    // This comparison is on strings, not numbers. With min "5" and value "10", "5"
                    // sorts after "10", so the value is reported as below the minimum.
                    if (crit?.Constraints.MinValue.CompareTo(value) > 0)
                    {
                        sb.Append("La valeur saisie est inférieure au minimum autorisé ")
                            .Append(crit?.Constraints.MinValue);

                        if (blocked)
                        {
                            result = false;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(crit?.Constraints?.MaxValue))
                {
                    if (crit?.Constraints.MaxValue.CompareTo(value) < 0)
                    {
                        sb.Append("La valeur saisie est supérieur au maximum autorisé ")
                            .Append(crit?.Constraints.MaxValue);
                        if (blocked)
                        {
                            result = false;
                        }
                    }
                }

                // Integerlength is used here as the maximum character count. A null or zero value
                // turns the check off.
                if (crit.Constraints?.Integerlength > 0 && value.Length > crit.Constraints?.Integerlength)
                {
                    sb.Append("Le texte ne doit pas avoir plus de ")
                        .Append(crit.Constraints?.Integerlength)
                        .Append(" caractères");
                    if (blocked)
                    {
                        result = false;
                    }
                }
                break;
            case QualityCriterionDataType.ValueList:
                // The value must equal a ValueCode exactly, with case counted, and this failure is
                // always blocking.
                if (crit.Values.Any(x => x.ValueCode.Equals(value)) == false)
                {
                    sb.Append("La valeur saisie ne fait pas partie des valeurs autorisées");
                    result = false;
                }
                break;
            case QualityCriterionDataType.Date:
                // The date is parsed with the current culture's format.
                if (!DateTime.TryParse(value, out DateTime date))
                {
                    sb.Append("La valeur saisie n'est pas une date valide");
                    result = false;
                }
                break;
            case QualityCriterionDataType.ThirdList:
                IThirdManager thirdManager = ManagerFactory.GetManager<IThirdManager>(); 
                // The value is treated as a third-party code and must match an existing row.
                if (! await thirdManager.CheckIfExistsAsync(dal.Dal,  new ThirdPk() { Code = value }))
                {
                    sb.Append("Le tiers n'existe pas");
                    result = false;
                }
                break;
        }
        
        // Messages are appended back to back with no separator. A value that passes cleanly
        // returns an empty message, not null.
        return new CriterionCheckResult(result, sb.ToString());
    }
}
