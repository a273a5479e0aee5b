/*
 * Parses stored analysis values into decimals, trying the invariant format first and the current
 * culture second. For example, "1.5" parses under invariant rules, and a value that neither
 * culture accepts raises a FormatException naming the value.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using Id.Service.Base;

using System;
using System.Globalization;


namespace Id.Cuverie.Info.Business.Sample
{
    public static class SampleTools
    {
        public static decimal GetNumericValue(string value)
        {
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal decimalValue))
                return decimalValue;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out decimalValue))
                return decimalValue;
            throw new FormatException("Value "+value+ " is not a numeric");
        }
        
    }
}
