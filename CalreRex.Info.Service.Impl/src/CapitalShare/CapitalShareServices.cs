using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.CapitalShare;
using CalreRex.Info.Model.CapitalShare;
using CalreRex.Info.Service.CapitalShare;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.CapitalShare
{
    /// <summary>
    /// Services dealing with social capital
    /// </summary>
    [ApiController]
    [Route("CapitalSocialServices")]
    [ApiExplorerSettings(GroupName = "CapitalShare")]
    public class CapitalShareServices : ControllerBase, ICapitalShareServices
    {
        private IDalBase dalBase;
        private IDalApports dal;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dalBase">Database's DAL</param>
        /// <param name="dal">Identifier Applications' DAL</param>
        public CapitalShareServices(IDalBase dalBase, IDalApports dal)
        {
            // The database DAL is used only by the rights check.
            this.dalBase = dalBase;
            // The application DAL supplies the connection that the state query runs on.
            this.dal = dal;
        }

        /// <summary>
        /// Finds social capital states
        /// </summary>
        /// <param name="model">Search entity</param>
        /// <returns>Found elements</returns>
        [HttpPost]
        [Route("etat/find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to this option")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<CapitalShareStateInfo>> FindState(FindCapitalStateModel model)
        {
            // Rights control
            await (new AuthorizationEvaluator(this.dalBase)).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_VCSSEL");

            // Runs only after the rights check above has returned without throwing.
            return await new CapitalShareStateHandler(this.dal.Dal).GetState(model);
        }

        /// <summary>
        /// Finds social capital states
        /// </summary>
        /// <param name="societe">The company</param>
        /// <param name="type">The found informations type</param>
        /// <param name="tiers">The third's code (Optional)</param>
        /// <param name="produit">The product code</param>
        /// <returns>Found elements</returns>
        [HttpGet]
        [Route("etat/{societe}/{type}/{tiers?}/{produit?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to this option")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<CapitalShareStateInfo>> GetState(string societe, string type, string tiers = null, string produit = null)
        {
            // Rights control
            await (new AuthorizationEvaluator(this.dalBase)).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_VCSSEL");

            // The GET route converts its path values into the same search model used by the POST
            // route, always sorted by third then product.
            FindCapitalStateModel model = new FindCapitalStateModel()
            {
                Order = CapitalStateOrderInfo.ThirdProduct,
                Filters = new CapitalStateFiltersInfo() { Company = societe, Type = Id.Common.Tools.EnumHelper.ToEnum<CapitalShareTypeInfo>(type), Thirds = (tiers == null) ? new List<string>() : new List<string>() { tiers }, Products = (produit == null) ? new List<string>() : new List<string>() { produit } }
            };

            // Going through FindState runs the rights check a second time for GET requests.
            return await this.FindState(model);
        }
    }
}
