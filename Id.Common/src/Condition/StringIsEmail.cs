/*
 * Email format check that runs one case-insensitive regular expression after the shared null and
 * trim handling.
 */
using System.Text.RegularExpressions;

namespace Id.Common.Condition
{
    /// <summary>
    /// email address validator condition
    /// </summary>
    /// <since>1.0</since>
    public class StringIsEmail : AbstractStringCheck
    {
        // see https://stackoverflow.com/questions/201323/how-can-i-validate-an-email-address-using-a-regular-expression
        private static readonly Regex emailRegex = new Regex(@"^[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,6}$", RegexOptions.IgnoreCase);

        public StringIsEmail() : this(false, false) { }

        public StringIsEmail(bool nullAccepted, bool trim) : base(nullAccepted, trim) { }

        protected override bool DoEvaluation(string str)
        {
            // The whole string must match: a local part, one @, a domain, then a final dot and 2
            // to 6 letters.
            return emailRegex.IsMatch(str);
        }
    }
}
