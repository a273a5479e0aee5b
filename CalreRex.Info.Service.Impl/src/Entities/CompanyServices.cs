/*
 * Serves read-only HTTP GET access to companies stored as psociet, limited to what the calling
 * user may see. Each request first builds a user context from UserHelper. Get runs an
 * authorization check on the requested company code before reading it, while GetAll narrows its
 * query to the user's authorized company codes whenever the context restricts companies. Both read
 * through one ReadingServiceHelper created per controller instance.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using NLog;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Entities
{
    [ApiController]
    [Route("SocieteServices"), ApiExplorerSettings(GroupName = "Entities")]
    public class CompanyServices : ControllerBase, ICompanyServices
    {
        #region Members
        private IDalApports dal;
        private ReadingServiceHelper<CompanyInfo, psociet, uint> serviceHelper;

        #endregion Members

        #region Constructor
        public CompanyServices(IDalApports dal)
        {
            this.dal = dal;
            this.serviceHelper = new ReadingServiceHelper<CompanyInfo, psociet, uint>();
        }
        #endregion Constructor

        #region GET
        [HttpGet]
        [Route("{id}"), SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(Id.Service.Base.BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        public async Task<CompanyInfo> Get(string id)
        {
            CalreRex.Data.Base.Model.UserContext context = UserHelper.CreateUserContext();
            // The check is awaited before the read, so the lookup only runs once the caller has
            // passed the authorization check for this code.
            await new DataAccessHelper(dal.Dal, context).CheckCompanyAuthorized(id);
            CompanyInfo info = await serviceHelper.GetByCode(dal.Dal, new CompanyKey { Code = id });
            // A null result means no company has this code; it becomes DataNotFoundException,
            // which matches the documented NotFound response.
            if (info == null)
            {
                throw new Id.Common.Exceptions.Data.DataNotFoundException();
            }
            return info;
        }

        [HttpGet]
        [Route(""), SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(Id.Service.Base.BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]        
        public async Task<IList<CompanyInfo>> GetAll()
        {
            CalreRex.Data.Base.Model.UserContext context = UserHelper.CreateUserContext();
            EntityRights rights = new EntityRights(dal.Dal, context);
            var findOptions = new FindOptions();
            // Without a company restriction, findOptions stays empty and every company is
            // returned.
            if(context.WithRestrictionOnCompanies())
            {
                IList<string> lst = await rights.GetAuthorizedCompanies();
                // A restricted user with no authorized companies gets null, and no query is run,
                // so they are never sent the unfiltered list.
                if (lst == null || lst.Count == 0)
                {
                    return null;
                }
                // Only rows whose CODSOC_SO is in the list are kept; for example, an authorized
                // list of "A" and "B" returns just those two companies.
                findOptions.AddCriterion(Criteria.In("CODSOC_SO", lst));
            }
            return await serviceHelper.GetAllWithOptions(dal.Dal, findOptions);
        }
        #endregion GET
    }
}
