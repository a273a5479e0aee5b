/*
 * Extension methods that render a third's or a company's bank account IBAN in masked form. Both
 * overloads funnel into one private formatter.
 */
using CalreRex.Data.Entities.Model;
using System;
using System.Linq;

namespace CalreRex.Info.Mapping.Facturation.Payment
{
    public static class PaymentMappingHelper
    {
        /// <summary>
        /// A null account yields an empty string instead of throwing. The pbnqsoc overload below
        /// behaves the same way.
        /// </summary>
        public static string DisplayIban(this pbnqtie account)
        {
            if (account != null)
            {
                return DisplayIban(account.IBAN01_BQ, account.IBAN02_BQ, account.IBAN03_BQ);
            }
            return string.Empty;
        }

        public static string DisplayIban(this pbnqsoc account)
        {
            if (account != null)
            {
                return DisplayIban(account.IBAN01_BQ, account.IBAN02_BQ, account.IBAN03_BQ);
            }
            return string.Empty;
        }

        /// <summary>
        /// Keeps iban1 whole, replaces iban2 by "**" and shows only the last five characters of
        /// iban3 after "**". For example, parts "AB12", "CD34" and "123456789" give
        /// "AB12****56789". A null iban1 starts the result empty.
        /// </summary>
        private static string DisplayIban(string iban1, string iban2, string iban3)
        {
            string result = iban1 ?? string.Empty;
            if (!string.IsNullOrEmpty(iban2))
            {
                result += "**";
            }

            if (!string.IsNullOrEmpty(iban3))
            {                
                // Math.Min keeps the from-end range inside the string, so a three-character iban3
                // is shown in full.
                int nombreCaracteresMask = Math.Min(iban3.Length, 5);
                result += "**" + iban3[^nombreCaracteresMask..];
            }

            return result;
        }
    }
}
