/*
 * Serves partner records over HTTP: reads by code or in full, and takes updates either as queued
 * JSON patches or as patches applied at once. Caller identity comes from the request headers and
 * decides how an incoming code is read. Internal codes are used as given; other codes are first
 * resolved through EntityIdentifierHelper. Reads can load each partner's addresses, contacts and
 * configurable data in batches of 100 codes. Writes validate input before opening a transaction on
 * the shared data access layer and commit after the write.
 */
using CalreRex.Common.Tools.Service;
using CalreRex.Data.Solrinex;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Serialization;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Solrinex.Info.Business.Entities.Integration;
using Id.Solrinex.Info.Business.Entities.Tools;
using Id.Solrinex.Info.Model.Entities;
using Id.Solrinex.Info.Service.Entities;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Service.Impl.Entites
{
    /// <summary>
    /// Read and update endpoints for partner records under the SolrinexTiersServices route. Updates
    /// either go through the queue (submit) or are applied at once in a transaction (POST on the
    /// root route).
    /// </summary>
    [ApiController]
    [Route("SolrinexTiersServices")]
    [ApiExplorerSettings(GroupName = "SOLRINEX_Entites")]
    public class ThirdServices : ControllerBase, IThirdServices
    {
        /// <summary>
        /// Injected data access wrapper; each operation works through its Dal property, which also
        /// carries the open transaction.
        /// </summary>
        private IDalSolrinex dal;

        public ThirdServices(IDalSolrinex dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<FullThirdInfo> Get(string id, [FromQuery] bool details = false)
        {
            ReadingServiceHelper<FullThirdInfo, gtiersp, uint> serviceHelper = new ReadingServiceHelper<FullThirdInfo, gtiersp, uint>();
            // Turns the caller's code into the internal partner code; a null result means no
            // partner matched, so the request ends as not found.
            string code = await GetIdentifier(id);
            if (code is null)
            {
                throw new DataNotFoundException();
            }
            // ThirdKey converts the code into the primary key the helper looks up by.
            FullThirdInfo third = await serviceHelper.GetByCode(this.dal.Dal, new ThirdKey { Code = code });
            if(third is null)
            {
                throw new DataNotFoundException();
            }
            if (details)
            {
                // The single result is wrapped in an array so it can reuse the batched detail
                // loader.
                await RetrieveDetails(new FullThirdInfo[] { third });
            }
            return third;
        }

        /// <summary>
        /// Internal callers already send the internal code and get it back unchanged. Any other
        /// identity type is resolved through the partner manager, and the first match is returned,
        /// or null when nothing matches.
        /// </summary>
        private async Task<string> GetIdentifier(string id)
        {
            IdentityType type = HttpHeaderHelper.GetHelper(Request.Headers).GetIdentityType();
            if(type ==  IdentityType.Internal)
            {
                return id;
            }
            EntityIdentifierHelper helper = new EntityIdentifierHelper(this.dal.Dal);
            IList<string> codes = new List<string>();
            codes.Add(id);
            return (await helper.GetThirds<IThirdManager>(codes, type)).FirstOrDefault();
        }

        [HttpGet]
        [Route("")]
        public async Task<IList<FullThirdInfo>> GetAll(bool details = false)
        {
            ReadingServiceHelper<FullThirdInfo, gtiersp, uint> serviceHelper = new ReadingServiceHelper<FullThirdInfo, gtiersp, uint>();
            // Every partner is read; with details set, each batch of 100 costs three more queries.
            List<FullThirdInfo> thirds = await serviceHelper.GetAll(this.dal.Dal);
            if (details)
            {
                await RetrieveDetails(thirds);
            }
            return thirds;
        }

        [HttpPost]
        [Route("submit")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "If user cannot access to company data or to third")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Submit(ThirdPatch tiers)
        {
            if (tiers == null)
            {
                throw new DataValidationException("Missing tier informations");
            }
            if(string.IsNullOrEmpty(tiers.Code))
            {
                throw new DataValidationException("Missing tier code");
            }

            ThirdIntegrator integrator = new ThirdIntegrator(this.dal.Dal);
            integrator.IdentityType = HttpHeaderHelper.GetHelper(Request.Headers).GetIdentityType();
            // Both checks run before any transaction is opened, so a rejected patch leaves nothing
            // to roll back.
            integrator.CheckPatches(tiers);
            await integrator.CheckDataTiers(tiers, false);

            IdentityType type = HttpHeaderHelper.GetHelper(Request.Headers).GetIdentityType();
            // External callers send their own code, so it is copied into the patch data, when the
            // patch has any, as the extern code before serialization. This means the queued JSON carries it.
            if (type ==  IdentityType.External)
            {
                tiers.ThirdData?.ExternCode = tiers.Code;
            }
            
            // Null properties are left out of the JSON, so the stored patch holds only the fields
            // the caller actually sent, and dates are written by UnixEpochDateTimeConverter.
            JsonSerializerOptions serializeOptions = new JsonSerializerOptions
            {
                TypeInfoResolver = CustomTypeInfoResolver.Default,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                Converters = { new UnixEpochDateTimeConverter() }
            };
            string jsonData = JsonSerializer.Serialize(tiers, serializeOptions);

            await this.dal.Dal.OpenTransactionAsync();
            // The patch row stores the serialized JSON with a timestamp, an empty trace and
            // TRAITE_TP set to false; the partner fields are filled by the switch below.
            gtieptc patch = new gtieptc
            {
                TSTAMP_TP = DateTime.Now,
                QTRACE_TP = "",
                TRAITE_TP = false,
                TPATCH_TP = jsonData
            };
            switch (type)
            {
                case IdentityType.Internal:
                    patch.CODTIE_TI = tiers.Code;
                    break;
                case IdentityType.External:
                    patch.CODEXT_TI = tiers.Code;
                    // External callers keep their own code in CODEXT_TI, and the internal code is
                    // looked up inside the open transaction. When no partner matches, CODTIE_TI is
                    // stored as an empty string rather than null.
                    patch.CODTIE_TI = await GetIdentifier(tiers.Code) ?? string.Empty;
                    break;
                // Any identity type other than Internal and External stores the given code
                // directly, the same as Internal.
                default:
                    patch.CODTIE_TI = tiers.Code;
                    break;
            }
            await ManagerFactory.GetManager<IThirdModificationManager>().CreateAsync(this.dal.Dal, patch, FlushMode.Flush);
            await this.dal.Dal.CommitTransactionAsync();
        }
        
        [HttpPost]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "If user cannot access to company data or to third")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<FullThirdInfo> SubmitDirect(ThirdPatch tiers)
        {
            if(tiers == null) 
            {
                throw new DataValidationException("Missing tier informations");    
            }
            if(string.IsNullOrEmpty(tiers.Code))
            {
                throw new DataValidationException("Missing tier code");
            }
            
            ThirdIntegrator integrator = new ThirdIntegrator(this.dal.Dal);
            integrator.IdentityType = HttpHeaderHelper.GetHelper(Request.Headers).GetIdentityType();
            // Unlike Submit, the integrator applies the patch inside the transaction here, and the
            // caller gets the updated record back.
            await this.dal.Dal.OpenTransactionAsync();
            await integrator.Integrate(tiers);
            await this.dal.Dal.CommitTransactionAsync();

            ReadingServiceHelper<FullThirdInfo, gtiersp, uint> serviceHelper = new ReadingServiceHelper<FullThirdInfo, gtiersp, uint>();
            // The record is read again by the submitted code after the commit, so the response
            // reflects the stored state.
            return await serviceHelper.GetByCode(this.dal.Dal, new ThirdKey { Code = tiers.Code });
        }

        /// <summary>
        /// Groups the partners into chunks of 100 codes so that each IN filter stays bounded. For
        /// example, 250 partners are populated at 100 and 200, and the last 50 after the loop.
        /// Dictionary.Add throws when two partners share a code.
        /// </summary>
        private async Task RetrieveDetails(IEnumerable<FullThirdInfo> thirds)
        {
            IDictionary<string, FullThirdInfo> thirdsMap = new Dictionary<string, FullThirdInfo>();
            foreach(FullThirdInfo third in thirds)
            {
                thirdsMap.Add(third.Code, third);
                if (thirdsMap.Count % 100 == 0)
                {
                    await PopulateThirds(thirdsMap);
                    thirdsMap.Clear();
                }
            }
            // Handles the final partial batch; an exact multiple of 100 leaves the map empty, so
            // no query runs.
            if (thirdsMap.Count > 0)
            {
                await PopulateThirds(thirdsMap);
            }
        }

        /// <summary>
        /// Runs three queries, one each for addresses, contacts and configuration rows, all
        /// filtered by the batch's codes. Each row is mapped and appended to its parent found
        /// through the dictionary. A list is created only when its first row arrives, so a partner
        /// with no rows of a kind keeps null for that list.
        /// </summary>
        private async Task PopulateThirds(IDictionary<string, FullThirdInfo> thirdsMap)
        {
            // on récupère les adresses
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.In("CODTIE_TI", thirdsMap.Keys));
            IList<gtiersa> addresses = await ManagerFactory.GetManager<IThirdAddressManager>().GetAllAsync(this.dal.Dal, findOptions);
            IGenericMapper<gtiersa, AddressInfo> addressMapper = new MapperFactory().GetMapper<gtiersa, AddressInfo>(true);
            foreach(gtiersa dbAddress in addresses)
            {
                // Rows are filtered by these same keys, so each row's code is found in the map.
                FullThirdInfo tiersInfo = thirdsMap[dbAddress.CODTIE_TI];
                if(tiersInfo.Addressess == null)
                {
                    tiersInfo.Addressess = new List<AddressInfo>();
                }
                tiersInfo.Addressess.Add(addressMapper.Transform(dbAddress));
            }
            // on récupère les contacts
            findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.In("CODTIE_TI", thirdsMap.Keys));
            IList<gtiersc> contacts = await ManagerFactory.GetManager<IThirdContactManager>().GetAllAsync(this.dal.Dal, findOptions);
            IGenericMapper<gtiersc, ContactInfo> contactMapper = new MapperFactory().GetMapper<gtiersc, ContactInfo>(true);
            foreach(gtiersc dbContact in contacts)
            {
                FullThirdInfo tiersInfo = thirdsMap[dbContact.CODTIE_TI];
                if(tiersInfo.Contacts == null)
                {
                    tiersInfo.Contacts = new List<ContactInfo>();
                }
                tiersInfo.Contacts.Add(contactMapper.Transform(dbContact));
            }
            // on récupère les config
            findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.In("CODTIE_TI", thirdsMap.Keys));
            IList<gtiersd> configs = await ManagerFactory.GetManager<IThirdDataManager>().GetAllAsync(this.dal.Dal, findOptions);
            IGenericMapper<gtiersd,ThirdDataInfo> configMapper = new MapperFactory().GetMapper<gtiersd,ThirdDataInfo>(true);
            foreach(gtiersd dbConfig in configs)
            {
                FullThirdInfo tierInfo = thirdsMap[dbConfig.CODTIE_TI];
                if (tierInfo.ConfigurableData == null)
                {
                    tierInfo.ConfigurableData = new List<ThirdDataInfo>();
                }
                tierInfo.ConfigurableData.Add(configMapper.Transform(dbConfig));
            }
        }
    }

    /// <summary>
    /// Business key for partners: it carries the code, and GetByCode converts it into a ThirdPk.
    /// </summary>
    internal class ThirdKey : BusinessKey<gtiersp>
    {
        public string Code { get;set; } 

        public override IPrimaryKey<gtiersp> ToPrimaryKey()
        {
            return new ThirdPk { Code = Code };
        }
    }
}
