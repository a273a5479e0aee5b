/*
 * Serves read-only company data over HTTP, either as a full list or a single company by code. Both
 * reads go through SocieteReadingServiceHelper, which supplies the company manager to the generic
 * reading helper. CompanyKey turns the requested code into the primary key that the lookup uses.
 * Unlike partner reads, the code is used exactly as given, with no lookup based on caller
 * identity.
 */
using CalreRex.Data.Solrinex;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Exceptions.Data;
using BriroDor.Base;
using Id.Solrinex.Info.Model.Entities;
using Id.Solrinex.Info.Service.Entities;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Solrinex.Info.Service.Impl.Entities
{
    /// <summary>
    /// Read-only endpoints for companies under the SolrinexSocieteServices route.
    /// </summary>
    [ApiController]
    [Route("SolrinexSocieteServices")]
    [ApiExplorerSettings(GroupName = "SOLRINEX_Entites")]
    public class CompanyServices : ControllerBase, ICompanyServices
    {
        /// <summary>
        /// Injected data access wrapper; its Dal property is passed to each read.
        /// </summary>
        private IDalSolrinex dal;

        public CompanyServices(IDalSolrinex dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<CompanyInfo>> GetAll()
        {
            SocieteReadingServiceHelper serviceHelper = new SocieteReadingServiceHelper();
            return await serviceHelper.GetAll(this.dal.Dal);
        }

        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<CompanyInfo> Get(string id)
        {
            // A new helper is created per request; it holds no state between calls here.
            SocieteReadingServiceHelper serviceHelper = new SocieteReadingServiceHelper();
            CompanyInfo society = await serviceHelper.GetByCode(this.dal.Dal, new CompanyKey { Code = id });
            // A null lookup result becomes DataNotFoundException, which matches the documented 404
            // response.
            if (society is null)
            {
                throw new DataNotFoundException();
            }
            return society;
        }
    }

    /// <summary>
    /// Carries the company code and converts it into a CompanyPk for GetByCode.
    /// </summary>
    public class CompanyKey : BusinessKey<gtabfic>
    {
        public string Code { get; set; }

        public override IPrimaryKey<gtabfic> ToPrimaryKey()
        {
            return new CompanyPk { Code = Code };
        }
    }


    internal class SocieteReadingServiceHelper : ReadingServiceHelper<CompanyInfo, gtabfic, uint>
    {
        /// <summary>
        /// Supplies the ICompanyManager instance from ManagerFactory, so the inherited GetAll and
        /// GetByCode read company rows.
        /// </summary>
        protected override IManager<gtabfic, uint> GetDataManager()
        {
            return ManagerFactory.GetManager<ICompanyManager>();
        }
    }
}
