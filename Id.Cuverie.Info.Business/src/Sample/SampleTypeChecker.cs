/*
 * Validates a value entered for an analysis type against its optional minimum and maximum,
 * returning whether the value is accepted and a message for the user. The Blocking flag of the
 * constraints decides whether a limit violation rejects the value or only produces a warning
 * message with a true result. Numeric types compare parsed doubles; alphanumeric types compare
 * strings.
 */
using Id.Cuverie.Model.Sample;
using System;

using System.Globalization;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleTypeChecker
    {

        public bool Check(SampleTypeInfo? sampleType, string? value, out string message)
        {
            var blocking = sampleType.Constraints?.Blocking == true;
            // An empty value is rejected only when the constraints are blocking; otherwise it
            // passes with a null message.
            if (string.IsNullOrEmpty(value))
            {
                if (blocking)
                {
                    message = "La valeur est obligatoire";
                    return false;
                }
                message = null;
                return true;
            }
            // An empty message means no remark; types other than Numeric and Alphanumeric fall
            // through the switch with this message and a true result.
            message = string.Empty;
            bool result = true;
            double numericValue;
            switch (sampleType.Type)
            {
                case AnalysisType.Numeric:
                    {
                        // The value is accepted in invariant or current culture, while the limits
                        // below are parsed with invariant culture only; for example, "12,5" fails
                        // the invariant attempt and succeeds under a culture that uses a comma as
                        // decimal separator.
                        if (ParseNumericValue(value, out numericValue))
                        {
                            if (!string.IsNullOrEmpty(sampleType?.Constraints?.MinimumValue))
                            {
                                var minVal = double.Parse(sampleType?.Constraints.MinimumValue, CultureInfo.InvariantCulture);
                                if (numericValue < minVal)
                                {
                                    message = $"La valeur saisie est inférieure au minimum autorisé {sampleType?.Constraints.MinimumValue}";
                                    if (blocking)
                                    {
                                        result = false;
                                    }
                                }
                            }
                            // This check runs after the minimum one, so if both fail, its message
                            // replaces the minimum message.
                            if (!string.IsNullOrEmpty(sampleType?.Constraints?.MaximumValue))
                            {
                                var maxVal = double.Parse(sampleType?.Constraints.MaximumValue, CultureInfo.InvariantCulture);
                                if (numericValue > maxVal)
                                {
                                    message = $"La valeur saisie est supérieure au maximum autorisé {sampleType?.Constraints.MaximumValue}";
                                    if (blocking)
                                    {
                                        result = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A non-numeric value is rejected even when the constraints are not
                            // blocking.
                            message = $"La valeur saisie n'est pas une donnée numérique";
                            result = false;
                        }
                        break;
                    }
                case AnalysisType.Alphanumeric:
                    {
                        // Limits are compared with string.CompareTo, a culture-sensitive text
                        // ordering rather than a numeric one: with minimum "B", the value "A" is
                        // below it, and "10" is below a minimum of "9".
                        if (!string.IsNullOrEmpty(sampleType?.Constraints?.MinimumValue) && sampleType?.Constraints.MinimumValue.CompareTo(value) > 0)
                        {
                            message = $"La valeur saisie est inférieure au minimum autorisé {sampleType?.Constraints.MinimumValue}";
                            if (blocking)
                            {
                                result = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(sampleType?.Constraints?.MaximumValue) && sampleType?.Constraints.MaximumValue.CompareTo(value) < 0)
                        {
                            message = $"La valeur saisie est supérieure au maximum autorisé {sampleType?.Constraints.MaximumValue}";
                            if (blocking)
                            {
                                result = false;
                            }
                        }
                        break;
                    }
            }
                
            return result;
        }

        private bool ParseNumericValue(string value, out double numericValue)
        {
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out numericValue))
                return true;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out numericValue))
                return true;
            return false;
        }

      
    }
}
