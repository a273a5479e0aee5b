using System;
using System.Globalization;

namespace CalreRex.Common.Tools.Common
{
    /// <summary>
    /// Cette class propose des methodes utilitaires pour parser des chaines de caracteres
    /// </summary>
    public static class ParseTools
    {
        /// <summary>
        /// Permet de convertir une chaine en decimal.
        /// On prend soin de gerer les deux codes culture possibles Fr/En puis on remonte une exception sinon
        /// </summary>
        /// <param name="value">Valeur a convertir</param>
        /// <param name="defaultValue">Valeur par défaut à renvoyer</param>
        /// <returns>La valeur numerique correspondante</returns>
        /// <exception cref="FormatException">Si la conversion echoue</exception>
        public static decimal GetNumericValue(string value, decimal? defaultValue = null)
        {
            decimal numeric;
            // Invariant culture is tried first, so "1.5" parses the same on any server.
            // NumberStyles.Float allows no thousands separator, so "1,5" fails here and falls
            // through to the current culture, where a French culture reads it as 1.5.
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out numeric))
            {
                return numeric;
            }
            else if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out numeric))
            {
                return numeric;
            }
            else if (defaultValue == null || !defaultValue.HasValue) {
                throw new FormatException($"Value { value } is not a numeric");
            }
            else
            {
                return defaultValue.Value;
            }
        }
    }
}
