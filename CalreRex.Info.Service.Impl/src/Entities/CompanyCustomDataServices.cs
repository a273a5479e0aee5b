/*
 * Serves read-only HTTP GET access to company custom data records stored as ptabfic, either one
 * record by code or every record for a given index. Both actions pass their route values straight
 * to the base class's DoGet and DoGetAll, which hold the shared read logic. The two protected
 * overrides supply, for a numeric index, the business key type used to look up a record by code
 * and a reading helper whose manager is created on demand for that same index.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Base;
using CalreRex.Info.Service.Entities;
using CalreRex.Info.Service.Impl.Base;
using Id.Common.Exceptions.Data;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Entities
{
    [ApiController]
    [Route("ParticulariteSocieteServices"), ApiExplorerSettings(GroupName = "Entities")]
    public class CompanyCustomDataServices : AbstractCustomDataServices<CompanyCustomDataInfo>, ICompanyCustomDataServices
    {
        #region Constructor
        /// <summary>
        /// The data access object is not kept here; it is handed to the base class, which owns it.
        /// </summary>
        public CompanyCustomDataServices(IDalApports dal) : base(dal)
        {
        }
        #endregion Constructor

        #region GET
        [HttpGet]
        [Route("{idx}/{id}"), SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(Id.Service.Base.BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        public override async Task<CompanyCustomDataInfo> Get(string idx, string id)
        {
            // Both route segments reach DoGet unchanged as strings, even though the key and helper
            // hooks take an int index.
            return await DoGet(idx, id);
        }

        [HttpGet]
        [Route("{idx}"), SwaggerResponse((int)HttpStatusCode.OK)]
        [SwaggerResponse((int)HttpStatusCode.NotImplemented, "Error happened in request treatment", typeof(Id.Service.Base.BusinessError))]
        [SwaggerResponse((int)HttpStatusCode.MethodNotAllowed, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)HttpStatusCode.NotFound, "Entity does not exist with given code")]
        public override async Task<IList<CompanyCustomDataInfo>> GetAll(string idx, bool withInactive = true)
        {
            // withInactive is not part of the route, so it binds from the query string and
            // defaults to true, meaning inactive records are included unless the caller passes
            // false.
            return await DoGetAll(idx, withInactive);
        }
        #endregion GET

        protected override BusinessKey<ptabfic> CreateBusinessKey(int index, string idt)
        {
            // The key pairs the index with the requested code, so equal codes under different
            // indexes stay distinct.
            return new CompanyCustomDataKey(index) { Code = idt };
        }

        protected override ReadingServiceHelper<CompanyCustomDataInfo, ptabfic, uint> GetServiceHelper(int idx)
        {
            // ManagerCreator is a lambda that captures idx, so the manager for that index is
            // fetched from ManagerFactory only when the helper invokes it, not when the helper is
            // built.
            return new ReadingServiceHelper<CompanyCustomDataInfo, ptabfic, uint>
            {
                ManagerCreator = (() => BriroDor.Base.ManagerFactory.GetManager<ICompanyCustomDataManager>(idx))
            };
        }
    }
}
