/*
 * Exposes two POST endpoints that each store a free-text modification message as a new record, one
 * about a third party and one about a contract. Both follow the same sequence: get a manager from
 * ManagerFactory, open a transaction on the shared dal connection, build the record from the body
 * plus the current user's code, create it and commit. Neither returns data, so success shows only
 * in the status code.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Service.Entities;
using CalreRex.Info.Service.Entities.Swagger;
using BriroDor.Base;
using Id.Service.Base;
using CalreRex.Info.Model.Entities;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using Id.Security.Base;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Entities
{
    [ApiController]
    [Route("ModificationServices")]
    [ApiExplorerSettings(GroupName = "Annotations")]
    public class ModificationServices : ControllerBase, IModificationServices
    {
        private IDalApports dal;

        public ModificationServices(IDalApports dal)
        {
            this.dal = dal;
        }

        [HttpPost]
        [Route("modification/set_modif_tiers/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task SetModifThird([FromBody] ThirdModificationMessageModel model)
        {
            IThirdModificationManager manager = ManagerFactory.GetManager<IThirdModificationManager>();

            // The transaction is opened before the record is built and committed after
            // CreateAsync. If CreateAsync throws, the commit is never reached and the exception
            // leaves the action.
            await dal.Dal.OpenTransactionAsync();

            // The caller supplies only the third, title and message. The author comes from the
            // login context, TRAITE_MA starts false, and DATINF_MA takes the server's local clock
            // time.
            pmbatie m = new pmbatie()
            {
                CODTIE_TI = model.Third,
                TEXTE1_MA = model.Message,
                TITRE1_MA = model.Title,
                CODUTI_UT = LoginValidation.GetCurrentUserCode(),
                TRAITE_MA = false,
                DATINF_MA = DateTime.Now
            };

            await manager.CreateAsync(dal.Dal, m);
            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPost]
        [Route("modification/set_modif_contrat/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task SetModifContract([FromBody] ContractModificationMessageModel model)
        {
            IContractModificationManager manager = ManagerFactory.GetManager<IContractModificationManager>();

            await dal.Dal.OpenTransactionAsync();

            // Same shape as the third-party record, plus the year, company, contract number and
            // contract index that locate the contract. All of them are copied from the body
            // unchecked.
            pmbacnt m = new pmbacnt()
            {
                ANNEEV_XX = model.Year,
                CODSOC_SO = model.Company,
                CODTIE_TI = model.Third,
                NUMCTT_TT = model.ContractNumber,
                INDCTT_TT = model.ContractIndex,
                TEXTE1_MA = model.Message,
                TITRE1_MA = model.Title,
                CODUTI_UT = LoginValidation.GetCurrentUserCode(),
                TRAITE_MA = false,
                DATINF_MA = DateTime.Now
            };

            await manager.CreateAsync(dal.Dal, m);
            await dal.Dal.CommitTransactionAsync();
        }
    }
}
