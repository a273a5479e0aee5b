using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using BriroDor.Base;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>
    /// Helper de lecture de paramètres, qui prend en compte la surcharge par l'année
    /// </summary>
    public class ParametersHelper
    {
        private readonly IDalApports dal;
        private IParameterManager manager;

        public ParametersHelper(IDalApports dal)
        {
            this.dal = dal;
            manager = ManagerFactory.GetManager<IParameterManager>();
        }

        /// <summary>
        /// lecture d'un paramètre sous forme de string
        /// </summary>
        /// <param name="param">paramètre</param>
        /// <param name="year">année</param>
        /// <param name="defaultValue">valeur par défaut</param>
        /// <returns></returns>
        public async Task<string> GetStringParameter(string param, string? year = null, string defaultValue = "")
        {
            var paramValue = await GetParameter(param, year);

            // A row that exists with an empty value returns that empty value, not the default.
            return paramValue == null ? defaultValue : paramValue.VALEUR_PG;
        }

        /// <summary>
        /// lecture d'un paramètre sous forme de double
        /// </summary>
        /// <param name="param">paramètre</param>
        /// <param name="year">année</param>
        /// <param name="defaultValue">valeur par défaut</param>
        /// <returns></returns>
        public async Task<double> GetNumericParameter(string param, string? year = null, double defaultValue = 0)
        {
            var paramValue = await GetParameter(param, year);
            if (paramValue == null)
            {
                return defaultValue;
            }

            // Parsing uses the current culture, so a decimal separator that does not match it
            // fails and returns the default.
            if (double.TryParse(paramValue.VALEUR_PG, out double value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// lecture d'un paramètre sous forme de date
        /// </summary>
        /// <param name="param"></param>
        /// <param name="year"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public async Task<DateTime?> GetDateParameter(string param, string? year = null, DateTime? defaultValue = null)
        {
            // Empty and missing values both return the default; a non-empty value is handed to
            // ParseDate without a fallback.
            var value = await GetStringParameter(param, year, "");
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            return MappingTools.ParseDate(value);
        }

        /// <summary>
        /// lecture d'un paramètre sous forme de boolean
        /// </summary>
        /// <param name="param">paramètre</param>
        /// <param name="year">année</param>
        /// <param name="defaultValue">valeur par défaut</param>
        /// <returns></returns>
        public async Task<bool> GetBoolParameter(string param, string? year = null, bool defaultValue = false)
        {
            var paramValue = await GetParameter(param, year);
            if (paramValue == null)
            {
                return defaultValue;
            }

            // Only the integer 1 means true; 0, 2 or -1 give false, and non-integer text such as
            // "true" gives the default.
            if (int.TryParse(paramValue.VALEUR_PG, out int value))
            {
                return value == 1;
            }
            return defaultValue;
        }

		/// <summary>
		/// lecture paramètre
		/// </summary>
		/// <param name="param"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		private async Task<ppargen?> GetParameter(string param, string? year)
        {
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(PpargenFields.CODPAR_PG, param));
            // Without a year, only the general row whose year is empty is considered.
            if (string.IsNullOrEmpty(year))
            {
                options.AddCriterion(Criteria.Equals(PpargenFields.ANNEEV_XX, ""));
            }
            else
            {
                // With a year, both the general row and the year-specific row match.
                options.AddCriterion(Criteria.Or(new[]
                {
                    Criteria.Equals(PpargenFields.ANNEEV_XX, ""),
                    Criteria.Equals(PpargenFields.ANNEEV_XX, year)
                }));
                // Sorting the year descending puts the year row before the empty-year row, so
                // FirstOrDefault picks the year override when present.
                options.AddToOrderBy(new SortInstruction(PpargenFields.ANNEEV_XX, true));
            }

            return await manager.GetQuery(dal.Dal, options).FirstOrDefaultAsync();
        }
    }
}
