/*
 * Turns a raw analysis value into its display text according to the constraints of its analysis
 * type.
 */
using Id.Cuverie.Model.Sample;
using System;
using System.Globalization;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleTypeFormatter
    {
        public string Format(SampleTypeInfo sampleType, string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            switch (sampleType.Type)
            {
                case AnalysisType.Numeric:
                    {
                        var numericValue = SampleTools.GetNumericValue(value);
                        // With DecimalPartLength 2 the mask is "0.00", so "3.14159" becomes
                        // "3.14"; with 0 the mask is "0", so "12.7" becomes "13". The output
                        // always uses the invariant decimal point.
                        var mask = GetNumericMask(sampleType);
                        return numericValue.ToString(mask, CultureInfo.InvariantCulture);
                    }
                case AnalysisType.Alphanumeric:
                    {
                        // Alphanumeric values are cut to IntegerPartLength characters: a length of
                        // 3 turns "ABCDE" into "ABC", while shorter values are returned unchanged.
                        if (sampleType.Constraints.IntegerPartLength > 0
                            && sampleType.Constraints.IntegerPartLength <= value.Length)
                            return value.Substring(0, (int)sampleType.Constraints.IntegerPartLength);
                        else
                            return value;
                    }
                default:
                    throw new InvalidOperationException($"Invalid data type for sample type {sampleType.Code}");
            }
        }

        private string GetNumericMask(SampleTypeInfo sampleType)
        {
            if (sampleType.Constraints.DecimalPartLength == 0)
                return "0";
            return $"0.{new string('0', (int)sampleType.Constraints.DecimalPartLength)}";
        }
    }
}
