using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Parameters;
using BriroDor.Base;
using Id.Security.Base;
using System;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.External.Viniteca
{
    /// <summary>
    /// Helper class that performs general operations (campaign, headers, etc...) to querying the viniteca API
    /// </summary>
    internal class VinitecaHelper
    {
        private readonly IDalApports dal;

        public VinitecaHelper(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Return the campaign to use to query the API
        /// </summary>
        /// <param name="year">The campaign year provided within the request. If null, the current year is used</param>
        /// <returns>the campaign of the current year if <paramref name="year"/> is null, the campaign of <paramref name="year"/> otherwise</returns>
        /// <exception cref="InvalidOperationException">The year is not a valid number</exception>
        public async Task<string?> GetCampaign(string? year)
        {
            // A null year falls back to the tenant's configured current year, which must also be
            // an integer string.
            if (year == null)
            {
                var currentYear = await ParametersHandler.GetInstance(dal.Tenant).GetCurrentYear();
                return ComputeCampaign(currentYear);
            }
            return ComputeCampaign(year);

        }
        /// <summary>
        /// Campaign is computed in this way: YEAR-1/YEAR
        /// </summary>
        private string ComputeCampaign(string year)
        {
            // Non-numeric or empty years throw rather than produce a malformed campaign.
            if (!int.TryParse(year, out var val))
            {
                throw new InvalidOperationException("Year value is invalid");
            }
            // Example: "2024" gives "2023/2024".
            return $"{val - 1}/{val}";
        }
    }
}
