namespace CalreRex.Info.Business.Security
{
    using CalreRex.Data.Base.Manager;
    using CalreRex.Data.Base.Model;
    using CalreRex.Data.Entities;
    using CalreRex.Data.Entities.Manager;
    using CalreRex.Data.Entities.Manager.Entities;
    using CalreRex.Data.Entities.Manager.Parameters;
    using Id.Common.IoC;
    using Id.Common.Query;
    using Id.Common.Query.Criteria;
    using Id.Common.Web.ErrorHandling.Exceptions;
    using BriroDor;
    using BriroDor.Base;
    using Id.Security.Base;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Threading.Tasks;

    /// <summary>
    /// Use to Know things about Company and Third
    /// </summary>
    public class ThirdCompanyHelper
    {
        /// <summary>
        /// Query handle used by IsThirdAuthorizedOnCompany; the helper opens or disposes nothing
        /// itself.
        /// </summary>
        private readonly IDalApports dal;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal">Dal object</param>
        public ThirdCompanyHelper(IDalApports dal)
        {
            // Stored as given; a null dal only fails later when a query reads dal.Dal.
            this.dal = dal;
        }

        /// <summary>
        /// Indicate if third is autorized.
        /// </summary>
        /// <param name="third">,The third</param>
        /// <param name="company">The company</param>
        /// <param name="companyType">The type of company</param>
        /// <returns>if user is autorized.</returns>
        public async Task<bool> IsThirdAuthorizedOnCompany(string third, string company, CompanyTypeFilter companyType)
        {
            // If management
            if (companyType == CompanyTypeFilter.ManagementCompany)
            {
                // Pour les tiers de gestion
                return await ManagerFactory.GetManager<IThirdManagementCompanyManager>().GetQuery(dal.Dal).Where(x => (x.CODTIE_TI == third) && (x.CODSOC_SO == company || x.CODSOC_SO == "")).AnyAsync();
            }

            // Pour des tiers de facturation
            return await ManagerFactory.GetManager<IThirdBillingCompanyManager>().GetQuery(dal.Dal).Where(x => (x.CODTIE_TI == third) && (x.CODSOC_SO == company || x.CODSOC_SO == "")).AnyAsync();
        }
    }
}
