/*
 * Serves recipient entities over HTTP on top of the generic entity base class, supplying the
 * RecipientDataToInfo mapper, the recipient manager and the Recipient tier letter. Its own yearly
 * list loads the recipients visible to the current user and maps them to RecipientInfo. It then
 * attaches, for the requested year, the codes of the presses, harvesters and brokers each one
 * works with. The other endpoints redeclare base methods only to carry this controller's routes
 * and Swagger metadata.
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
    [Route("DestinataireServices")]
    [ApiExplorerSettings(GroupName = ServicesSwagger.EntitiesGroup)]
    public class RecipientServices : AbstractEntityServices<RecipientInfo>, IRecipientServices
    {
        public RecipientServices(IDalApports dal)
            : base(dal, new RecipientDataToInfo())
        { }

        /// <summary>
        /// Hides the base GetAll. Recipients are selected with CompanyTypeFilter.Both and no third
        /// filter, and the year only affects which links FillListTiers attaches.
        /// </summary>
        [HttpGet]
        [Route("destinataires/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        new public async Task<IList<RecipientInfo>> GetAll(string annee)
        {
            UserContext uc = UserHelper.CreateUserContext();

            IList<ptiersp> lstDestinataire = await ManagerFactory.GetManager<IRecipientManager>().GetRecipients(dal.Dal, CompanyTypeFilter.Both, uc, null);
            IList<RecipientInfo> lstDestinataireInfo = new List<RecipientInfo>();
            foreach (ptiersp destinataire in lstDestinataire)
            {
                lstDestinataireInfo.Add(mapper.Transform(destinataire));
            }
            lstDestinataireInfo = await this.FillListTiers(lstDestinataireInfo, annee);
            return lstDestinataireInfo;
        }

        /// <summary>
        /// Mutates the given recipients in place and returns that same list. A single
        /// GetThirdWorkWith call covers all codes. Each row is routed by TYPTIE_TT to the Presses,
        /// Harvesters ("L") or Brokers list of the recipient named by CODTIE_TI, and CODTIE_TT is
        /// the partner code added there.
        /// </summary>
        private async Task<IList<RecipientInfo>> FillListTiers(IList<RecipientInfo> destinataire, string annee)
        {
            IContractsManager manager = ManagerFactory.GetManager<IContractsManager>();
            // Lookup by EntityCode. A duplicate code makes Dictionary.Add throw ArgumentException
            // before any link is fetched.
            IDictionary<string, RecipientInfo> dictDest = new Dictionary<string, RecipientInfo>();
            IList<string> lstBrokerCode = new List<string>();
            foreach (RecipientInfo dest in destinataire)
            {
                dictDest.Add(dest.EntityCode, dest);
                lstBrokerCode.Add(dest.EntityCode);
            }

            IList<pctttie> lstBroker = await manager.GetThirdWorkWith(dal.Dal, lstBrokerCode, TiersLetters.Recipient, annee);

            // Lists start null and are created on the first matching row, so clients see null, not
            // an empty list, when a recipient has no link of a kind. Rows of any other type are
            // ignored. Example: rows (R1, press letter, P4) and (R1, press letter, P9) give R1
            // Presses [P4, P9] and leave Harvesters and Brokers null.
            foreach (pctttie broker in lstBroker)
            {
                if(broker.TYPTIE_TT == TiersLetters.Pressoir)
                {
                    // Throws KeyNotFoundException if the row's CODTIE_TI was not among the
                    // requested recipient codes.
                    if (dictDest[broker.CODTIE_TI].Presses == null)
                    {
                        dictDest[broker.CODTIE_TI].Presses = new List<string>();
                    }
                    dictDest[broker.CODTIE_TI].Presses.Add(broker.CODTIE_TT);
                }
                else if (broker.TYPTIE_TT == "L")
                {
                    if (dictDest[broker.CODTIE_TI].Harvesters == null)
                    {
                        dictDest[broker.CODTIE_TI].Harvesters = new List<string>();
                    }
                    dictDest[broker.CODTIE_TI].Harvesters.Add(broker.CODTIE_TT);
                }
                if (broker.TYPTIE_TT == TiersLetters.Broker)
                {
                    if (dictDest[broker.CODTIE_TI].Brokers == null)
                    {
                        dictDest[broker.CODTIE_TI].Brokers = new List<string>();
                    }
                    dictDest[broker.CODTIE_TI].Brokers.Add(broker.CODTIE_TT);
                }
            }
            return destinataire;
        }

        /// <summary>
        /// Base-class hook that supplies recipients from the recipient manager, forwarding the
        /// filters unchanged.
        /// </summary>
        override internal async Task<IList<ptiersp>> GetTiers(ILanteNiaDal dal, CompanyTypeFilter filtreSoc, UserContext userContext, ThirdFilter filtre)
        {
            return await ManagerFactory.GetManager<IRecipientManager>().GetRecipients(dal, filtreSoc, userContext, filtre);
        }

        /// <summary>
        /// Base-class hook that supplies the letter that marks recipients.
        /// </summary>
        override internal string GetTiersLetter()
        {
            return TiersLetters.Recipient;
        }

        /// <summary>
        /// This and the following overrides only call the base method and carry the destinataire
        /// routes and response metadata.
        /// </summary>
        [HttpGet]
        [Route("destinataire/{id}/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<RecipientInfo> GetSingle(string id, string annee)
        {
            return await base.GetSingle(id, annee);
        }

        [HttpPost]
        [Route("destinataires/get_details/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<IList<RecipientInfo>> Get([FromBody] GetEntitiesDetailsModel model)
        {
            return await base.Get(model);
        }

        [HttpPost]
        [Route("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<IList<RecipientInfo>> Find([FromBody] FindThirdsModel model)
        {
            return await base.Find(model);
        }

        [HttpGet]
        [Route("all/{contexte}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<IList<RecipientInfo>> FindAll(string contexte)
        {
            return await base.FindAll(contexte);
        }

        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public override async Task<RecipientInfo> GetId(string id)
        {
            return await base.GetId(id);
        }

        /// <summary>
        /// Hands the base class the recipient manager as its IThirdManager.
        /// </summary>
        protected override IThirdManager CreateManager()
        {
            return ManagerFactory.GetManager<IRecipientManager>();
        }
    }
}
