/*
 * Decides whether a date may be used, based on the closure date and reference-composition date
 * stored as parameters. It returns a flag and a French reason when the date is refused.
 */
using Id.Cuverie.Info.Business.Parameters;
using Dal = Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Info.Business.General
{
    public class DateHelper
    {
        private Dal.IDalCuverie dal;
        public DateHelper(Dal.IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task<Tuple<bool, string>> IsAuthorized(DateTime dt, bool controlCompo = false)
        {
            var parameters = new ParametersHelper(dal.Dal);
            var compoDate = await parameters.GetDateParameter("PAR_DATCOM", "01");
            string reason = null;
            // When PAR_DATCOM is missing, or dt is strictly after it, the date is allowed and the
            // reason is null.
            if (!compoDate.HasValue || dt.CompareTo(compoDate) > 0)
                return new Tuple<bool, string>(true, reason);

            var typCompo = await parameters.GetStringParameter("PAR_TYPCOM", "01", "");
            // Only type "CT" gets the detailed checks. Any other type refuses every date on or
            // before the reference date, at the end of the method.
            if ("CT".Equals(typCompo))
            {
                var closeDate = await parameters.GetDateParameter("PAR_DATCCR", "01");
                // PAR_DATCCR closes every date up to and including itself.
                if (closeDate.HasValue && dt.CompareTo(closeDate) <= 0)
                {
                    reason = $"La période est clôturée jusqu'au {closeDate.Value.ToShortDateString()}";
                    return new Tuple<bool, string>(false, reason);
                }

                // For example, with a reference date of 31/03, a close date of 31/01 and dt of
                // 15/02, the date passes here unless controlCompo is set.
                if (!controlCompo)
                    return new Tuple<bool, string>(true, reason);

                var pwd = await parameters.GetStringParameter("PAR_MDPCRT", "01", "");
                // With controlCompo set, the date is always refused. A non-empty PAR_MDPCRT gives
                // the closure message; otherwise the message says the date precedes the reference
                // composition.
                if (!string.IsNullOrEmpty(pwd))
                {
                    reason = $"La période est clôturée jusqu'au {compoDate.Value.ToShortDateString()}";
                    return new Tuple<bool, string>(false, reason);
                }
                else
                {
                    reason = $"La date du {dt.ToShortDateString()} est antérieure à la composition de référence du {compoDate.Value.ToShortDateString()}";
                    return new Tuple<bool, string>(false, reason);
                }
            }
            reason = $"La période est clôturée jusqu'au {compoDate.Value.ToShortDateString()}";
            return new Tuple<bool, string>(false, reason);
        }
    }
}
