/*
 * Serves press entities over HTTP, mostly by delegating to the generic entity base class and
 * plugging in press-specific pieces: the PressDataToInfo mapper, the press manager and the
 * Pressoir tier letter. Its own addition is the yearly list. That list loads the presses visible
 * to the current user, maps each to PressInfo, then attaches per press the codes of the
 * harvesters, recipients and brokers it is linked to for the requested year. It also exposes the
 * centers associated with a press. The remaining endpoints only redeclare base methods so they
 * carry this controller's routes and Swagger metadata.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping.Entities;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using CalreRex.Info.Service.Entities.Swagger;
using Id.Common.Mapping;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Entities
{
    [ApiController]
    [Route("PressoirServices")]
    [ApiExplorerSettings(GroupName = ServicesSwagger.EntitiesGroup)]
    public class PressServices : AbstractEntityServices<PressInfo>, IPressServices
    {
        public PressServices(IDalApports dal)
            : base(dal, new PressDataToInfo())
        { }

        /// <summary>
        /// Hides the base GetAll with new. The year plays no part in selecting presses, which come
        /// from the press manager with CompanyTypeFilter.Both, the current user context and no
        /// third filter. The year only narrows the partner lookup done by FillListTiers.
        /// </summary>
        [HttpGet]
        [Route("pressoirs/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        new public async Task<IList<PressInfo>> GetAll(string annee)
        {
            UserContext uc = UserHelper.CreateUserContext();

            IList<ptiersp> lstPressoir = await ManagerFactory.GetManager<IPressManager>().GetPresses(dal.Dal, CompanyTypeFilter.Both, uc, null);
            IList<PressInfo> lstPressoirInfo = new List<PressInfo>();
            foreach(ptiersp pressoir in lstPressoir)
            {
                lstPressoirInfo.Add(mapper.Transform(pressoir));
            }
            lstPressoirInfo = await this.FillListTiers(lstPressoirInfo, annee);
            return lstPressoirInfo;
        }

        /// <summary>
        /// Two GET routes lead here, and through the empty route the id is not taken from the path.
        /// The centers come straight from the press manager, unmapped.
        /// </summary>
        [HttpGet]
        [Route("centers/{id}/")]
        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<string>> GetAssociatedCenters(string id)
        {
            UserContext uc = UserHelper.CreateUserContext();
            return await ManagerFactory.GetManager<IPressManager>().GetAssociatedCenters(dal.Dal, id);
        }

        /// <summary>
        /// Attaches partner codes to the presses in place and returns the same list it was given.
        /// One GetThirdWorkWith call fetches the links for all press codes at once. Each returned
        /// row is routed by TYPTIE_TT to the Harvesters ("L"), Recipients or Brokers list of the
        /// press named by CODTIE_TI, and the partner code CODTIE_TT is added there.
        /// </summary>
        private async Task<IList<PressInfo>> FillListTiers(IList<PressInfo> pressoir, string annee)
        {
            IContractsManager manager = ManagerFactory.GetManager<IContractsManager>();
            // Keyed by EntityCode so each row can find its press. Dictionary.Add throws
            // ArgumentException if two presses share a code.
            IDictionary<string, PressInfo> dictPress = new Dictionary<string, PressInfo>();
            IList<string> lstBrokerCode = new List<string>();
            foreach (PressInfo press in pressoir)
            {
                dictPress.Add(press.EntityCode, press);
                lstBrokerCode.Add(press.EntityCode);
            }

            IList<pctttie> lstBroker = await manager.GetThirdWorkWith(dal.Dal, lstBrokerCode, TiersLetters.Pressoir, annee);

            // Lists are created on first use, so a press with no link of a given kind keeps null
            // there, not an empty list. A row whose type matches none of the three letters is
            // dropped. Example: rows (P1, L, H7) and (P1, broker letter, B2) give P1 Harvesters
            // [H7] and Brokers [B2], with Recipients left null.
            foreach (pctttie broker in lstBroker)
            {
                if (broker.TYPTIE_TT == "L")
                {
                    // The indexer throws KeyNotFoundException if a row's CODTIE_TI is not one of
                    // the requested press codes.
                    if(dictPress[broker.CODTIE_TI].Harvesters == null)
                    {
                        dictPress[broker.CODTIE_TI].Harvesters = new List<string>();
                    }
                    dictPress[broker.CODTIE_TI].Harvesters.Add(broker.CODTIE_TT);
                }
                else if (broker.TYPTIE_TT == TiersLetters.Recipient)
                {
                    if (dictPress[broker.CODTIE_TI].Recipients == null)
                    {
                        dictPress[broker.CODTIE_TI].Recipients = new List<string>();
                    }
                    dictPress[broker.CODTIE_TI].Recipients.Add(broker.CODTIE_TT);
                }
                if (broker.TYPTIE_TT == TiersLetters.Broker)
                {
                    if (dictPress[broker.CODTIE_TI].Brokers == null)
                    {
                        dictPress[broker.CODTIE_TI].Brokers = new List<string>();
                    }
                    dictPress[broker.CODTIE_TI].Brokers.Add(broker.CODTIE_TT);
                }
            }
            return pressoir;
        }

        /// <summary>
        /// Base-class hook that supplies presses from the press manager, passing the filters
        /// through unchanged.
        /// </summary>
        override internal async Task<IList<ptiersp>> GetTiers(ILanteNiaDal dal, CompanyTypeFilter filtreSoc, UserContext userContext, ThirdFilter filtre)
        {
            return await ManagerFactory.GetManager<IPressManager>().GetPresses(dal, filtreSoc, userContext, filtre);
        }

        /// <summary>
        /// Base-class hook that supplies the letter identifying presses.
        /// </summary>
        override internal string GetTiersLetter()
        {
            return TiersLetters.Pressoir;
        }

        /// <summary>
        /// This and the following overrides only call the base method and add this controller's
        /// routes and response metadata.
        /// </summary>
        [HttpGet]
        [Route("pressoir/{id}/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<PressInfo> GetSingle(string id, string annee)
        {
            return await base.GetSingle(id, annee);
        }

        [HttpPost]
        [Route("pressoirs/get_details/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<IList<PressInfo>> Get([FromBody] GetEntitiesDetailsModel model)
        {
            return await base.Get(model);
        }

        [HttpPost]
        [Route("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<IList<PressInfo>> Find([FromBody] FindThirdsModel model)
        {
            return await base.Find(model);
        }

        [HttpGet]
        [Route("all/{contexte}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<IList<PressInfo>> FindAll(string contexte)
        {
            return await base.FindAll(contexte);
        }

        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<PressInfo> GetId(string id)
        {
            return await base.GetId(id);
        }

        /// <summary>
        /// Gives the base class the press manager, typed as IThirdManager.
        /// </summary>
        protected override IThirdManager CreateManager()
        {
            return ManagerFactory.GetManager<IPressManager>();
        }
    }
}
