/*
 * Checks whether the current user may reach a given center, company, third party or press center,
 * and throws DataForbiddenException when access is denied. DataAccessGuard offers static one-shot
 * checks that go through EntityRights. DataAccessHelper is built once with a data layer and a
 * UserContext. Its Is* methods answer true or false, and its Check* methods turn a false answer
 * into the exception. The helper grants access to SuperAdmin and Admin users at once, while
 * DataAccessGuard has no such bypass.
 */
using CalreRex.Common.Tools;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;

using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Parameters;
using Id.Common.Exceptions.Data;

using Id.Common.Mapping;
using Id.Common.Query.Filters;
using Id.Common.Tools;
using BriroDor;
using BriroDor.Base;
using Id.Security;
using Id.Security.Base;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Security
{
    /// <summary>
    /// Each check comes in a pair: one overload builds the UserContext from the logged-in user, and
    /// the other takes a context the caller already has.
    /// </summary>
    public static class DataAccessGuard
    {
        /// <summary>
        /// Builds the context from LoginValidation.GetCurrentUser and then runs the same check as
        /// the three-argument overload.
        /// </summary>
        public static async Task CheckCenterAccess(IDalApports dal, string center)
        {
            var context = UserHelper.CreateUserContext(LoginValidation.GetCurrentUser());
            await CheckCenterAccess(dal, context, center);
        }

        public static async Task CheckCenterAccess(IDalApports dal, UserContext context, string center)
        {
            // EntityRights gets the inner dal.Dal of the IDalApports wrapper, while
            // DataAccessHelper passes its ILanteNiaDal directly.
            var rights = new EntityRights(dal.Dal, context);

            // No user-level check is made here, so the answer rests entirely on
            // EntityRights.HasCenter.
            if (!(await rights.HasCenter(center)))
            {
                throw new DataForbiddenException($"L'accès aux données du centre {center} est interdit");
            }
        }

        /// <summary>
        /// Builds the context from the logged-in user and delegates to the overload that takes an
        /// explicit context.
        /// </summary>
        public static async Task CheckCompanyAccess(IDalApports dal, string company)
        {
            var context = UserHelper.CreateUserContext(LoginValidation.GetCurrentUser());
            await CheckCompanyAccess(dal, context, company);
        }

        public static async Task CheckCompanyAccess(IDalApports dal, UserContext context, string company)
        {
            var rights = new EntityRights(dal.Dal, context);

            // As with centers, the result comes only from EntityRights.HasCompany, with no admin
            // bypass.
            if (!(await rights.HasCompany(company)))
            {
                throw new DataForbiddenException($"L'accès aux données de la société {company} est interdit");
            }
        }
    }

    /// <summary>
    /// Stores one data layer and one user context for every check it runs, so a new instance is
    /// needed for each user.
    /// </summary>
    public class DataAccessHelper
    {
        private ILanteNiaDal dal;
        private UserContext context;

        public DataAccessHelper(ILanteNiaDal dal, UserContext context)
        {
            this.dal = dal;
            this.context = context;
        }

        public async Task<bool> IsThirdAuthorized(string third, CompanyTypeFilter socType)
        {
            // SuperAdmin and Admin are allowed without touching the database.
            if (context.Level == UserLevel.SuperAdmin || context.Level == UserLevel.Admin)
            {
                return true;
            }

            // Only ManagementCompany uses the management-company manager; any other filter value,
            // including the Harvester default of CheckThirdAuthorized, uses the billing-company
            // manager.
            if (socType == CompanyTypeFilter.ManagementCompany)
            {
                // The third is wrapped in a one-element list and filtered by access rights, so it
                // is authorized only when exactly one entry comes back; a null result makes the
                // comparison false.
                if ((await ManagerFactory.GetManager<IThirdManagementCompanyManager>().FilterByAccessRights(dal, new List<string>() { third }, context))?.Count == 1)
                {
                    return true;
                }
            }
            else
            {
                if ((await ManagerFactory.GetManager<IThirdBillingCompanyManager>().FilterByAccessRights(dal, new List<string>() { third }, context))?.Count == 1)
                {
                    return true;
                }
            }

            return false;
        }

        public async Task<bool> IsPressCenterAuthorized(string id)
        {
            if (context.Level == UserLevel.SuperAdmin || context.Level == UserLevel.Admin)
            {
                return true;
            }

            // Same single-element filtering as for thirds: the center is allowed only if
            // FilterCenters returns exactly one entry.
            if ((await ManagerFactory.GetManager<IParamAccessManager>().FilterCenters(dal, new List<string>() { id }, context))?.Count == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Private, so callers reach it only through CheckCompanyAuthorized.
        /// </summary>
        private async Task<bool> IsCompanyAuthorized(string id)
        {
            if (context.Level == UserLevel.SuperAdmin || context.Level == UserLevel.Admin)
            {
                return true;
            }

            // Non-admins fall back to the same EntityRights.HasCompany test that DataAccessGuard
            // uses.
            return await new EntityRights(dal, context).HasCompany(id);
        }

        /// <summary>
        /// Unless a filter is given, the Harvester default sends the check to the billing-company
        /// branch of IsThirdAuthorized.
        /// </summary>
        public async Task CheckThirdAuthorized(string id, CompanyTypeFilter socType = CompanyTypeFilter.Harvester)
        {
            if (!(await IsThirdAuthorized(id, socType)))
            {
                throw new DataForbiddenException($"L'accès au tiers {id} est interdit");
            }
        }

        public async Task CheckCompanyAuthorized(string societe)
        {
            if (!(await IsCompanyAuthorized(societe)))
            {
                throw new DataForbiddenException($"L'accès à la société {societe} est interdit");
            }
        }

        public async Task CheckPressCenterAuthorized(string id)
        {
            if (!(await IsPressCenterAuthorized(id)))
            {
                throw new DataForbiddenException($"L'accès au tiers {id} est interdit");
            }
        }
    }
}
