using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Utility class to get parameters from the database.
    /// </summary>
    public class UserParametersHelper
    {
        //
        // attributes
        //
        private IDalCuverie dal;
        private string user;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="user">The current user login.</param>
        /// <param name="dal">The dtabase.</param>
        public UserParametersHelper(IDalCuverie dal, string user)
        {
            this.dal = dal;
            this.user = user;
        }

        /// <summary>
        /// Gets a string parameter value.
        /// </summary>
        /// <param name="section">The parameter section.</param>
        /// <param name="keyword">The parameter keyword.</param>
        /// <returns>The parameter value or the default value if it doesn't exist.</returns>
        public async Task<string> GetStringParameter(string section, string keyword, string defaultValue = "")
        {
            var p = await GetParameter(section, keyword);
            // Only the text column is read; a row whose text is null also gives the default value.
            return p?.VATEXT_PU ?? defaultValue;
        }

        /// <summary>
        /// Gets a numeric parameter value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns>The numeric parameter, or the default value if it doesn't exist.</returns>
        public async Task<double> GetNumericParameter(string section, string keyword, double defaultValue = 0)
        {
            var p = await GetParameter(section, keyword);
            // Only the numeric column is read; a row whose numeric value is null falls back to the
            // default value.
            return p?.VAMONE_PU ?? defaultValue;
        }

        /// <summary>
        /// Gets a date parameter value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns>The date or the default value if it doesn't exist.</returns>
        public async Task<DateTime?> GetDateParameter(string section, string keyword, DateTime? defaultValue = null)
        {
            var p = await GetParameter(section, keyword);
            // The default is used only when the row is missing; a row that exists returns whatever
            // ParseDate gives for its date column.
            return p != null ? MappingTools.ParseDate(p.VADATE_PU) : defaultValue;
        }

        /// <summary>
        /// Gets a boolean parameter value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns>True or False, or the default value if the parameter doesn't exist.</returns>
        public async Task<bool> GetBoolParameter(string section, string keyword, bool defaultValue = false)
        {
            var p = await GetParameter(section, keyword);
            // Like the date case, a row that exists is always converted from its text column and
            // the default is not used.
            return p != null ? MappingTools.StringToBool(p.VATEXT_PU) : defaultValue;
        }

        /// <summary>
        /// Gets a parameter from the table.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns>The ID_ADV_PU row or null.</returns>
        private async Task<parutilis?> GetParameter(string section, string keyword)
        {
            // The row is looked up by its full key (user, section, keyword), so at most one row is
            // expected.
            var mgr = ManagerFactory.GetManager<IUserParameterManager>();
            var key = new UserParameterPk
            {
                User = user,
                Section = section,
                Keyword = keyword
            };
            var query = mgr.GetByCode(dal.Dal, key);
            return await query.GetObjectAsync();
        }
    }
}
