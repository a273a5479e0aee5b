/*
 * Exposes HTTP endpoints that read calculated billing documents and one that returns a stored PDF.
 * Each listing action builds query criteria on table columns, takes paging options from the
 * current request through PaginationHelper, and fetches entities through IBillingDocumentManager
 * with DocumentKind.Calcul. It then maps each entity with BillingDocumentDataToInfo and writes the
 * paging headers last. The injected IDalApports is shared by all actions, and its Dal is what
 * every manager call receives.
 */
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping.Facturation;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Service.Facturation;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Facturation
{
    [ApiController]
    [Route("DocumentFacturationServices")]
    [ApiExplorerSettings(GroupName = "Invoices")]
    public class BillingDocumentServices : ControllerBase, IBillingDocumentServices, IService
    {
        /// <summary>
        /// DAL holder given by dependency injection; only its Dal property is passed on to the
        /// managers.
        /// </summary>
        private IDalApports dal;

        public BillingDocumentServices(IDalApports dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("factures/{annee}/{tiersFac}/{modele?}/{societe?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<BillingDocumentInfo>> GetThirdInvoices(
            string annee,
            string tiersFac,
            string? modele = null,
            string? societe = null
        )
        {
            var userContext = UserHelper.CreateUserContext();
            var manager = ManagerFactory.GetManager<IBillingDocumentManager>();
            var findOptions = new FindOptions();

            // Year and invoiced third always come from the route, so they form the base criterion.
            // Company and model are ANDed on only when they are non-empty, so an empty string
            // behaves like an omitted segment.
            var criterium = Criteria.And(
                Criteria.Equals("TIEFAC_CE", tiersFac),
                Criteria.Equals("ANNEEV_XX", annee)

            );
            if (!string.IsNullOrEmpty(societe))
            {
                criterium = Criteria.And(
                    criterium,
                    Criteria.Equals("CODSOC_SO", societe)
                );
            }


            // For example, annee=2023, tiersFac=T1, no societe and modele=M gives
            // And(And(TIEFAC_CE=T1, ANNEEV_XX=2023), CODMOD_MF=M).
            if (!string.IsNullOrEmpty(modele))
            {
                criterium = Criteria.And(
                    criterium,
                    Criteria.Equals("CODMOD_MF", modele)
                );
            }

            findOptions.AddCriterion(criterium);

            // Paging is read from the current HttpContext and must be set on findOptions before
            // GetDocuments so that the query returns a single page.
            var pHelper = new PaginationHelper(typeof(BillingDocumentInfo).Name, HttpContext);
            findOptions.Paging = pHelper.Options;
            // All three optional loading flags are off here, whereas Get turns all of them on.
            var entities = await manager.GetDocuments(dal.Dal, DocumentKind.Calcul, userContext, findOptions, false, false, false);


            IList<BillingDocumentInfo> documentInfos = new List<BillingDocumentInfo>();
            IGenericMapper<BillingDocument, BillingDocumentInfo> mapper = new BillingDocumentDataToInfo();
            foreach (BillingDocument document in entities)
            {
                documentInfos.Add(mapper.Transform(document));
            }
            // Headers are written only after the query has run, on the same helper whose options
            // were passed to it.
            pHelper.SetPagingHeaders();
            return documentInfos;
        }


        [HttpPost]
        [Route("factures/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<BillingDocumentInfo>> GetAllThirdInvoices(
            FindThirdInvoicesModel model
        )
        {
            var userContext = UserHelper.CreateUserContext();
            var manager = ManagerFactory.GetManager<IBillingDocumentManager>();
            // model.Filter must not be null, because CreateFindOptions reads its lists without a
            // null check.
            var findOptions = CreateFindOptions(model.Filter);

            var showDetails = false;
            var showAppendices = false;

            // A null Options object leaves both flags false, which gives the same loading as the
            // GET listing.
            if (model.Options is not null && model.Options.Details)
            {
                showDetails = true;
            }
            if (model.Options is not null && model.Options.Appendices)
            {
                showAppendices = true;
            }

            var pHelper = new PaginationHelper(typeof(BillingDocumentInfo).Name, HttpContext);
            findOptions.Paging = pHelper.Options;
            var entities = await manager.GetDocuments(dal.Dal, DocumentKind.Calcul, userContext, findOptions, showDetails, showAppendices, false );


            IList<BillingDocumentInfo> documentInfos = new List<BillingDocumentInfo>();
            IGenericMapper<BillingDocument, BillingDocumentInfo> mapper = new BillingDocumentDataToInfo();
            foreach (BillingDocument document in entities)
            {
                documentInfos.Add(mapper.Transform(document));
            }
            pHelper.SetPagingHeaders();
            return documentInfos;
        }

        /// <summary>
        /// Adds one IN criterion for each filter list that has items, and skips null or empty
        /// lists. For example, Years=[2022,2023] with every other list empty yields the single
        /// In("ANNEEV_XX", [2022,2023]).
        /// </summary>
        FindOptions CreateFindOptions(InvoicesFilter filter)
        {
            var options = new FindOptions();
            IList<IQueryCriterion> criterionList = new List<IQueryCriterion>();

            if (filter.Years != null && filter.Years.Count > 0)
            {
                criterionList.Add(
                    Criteria.In("ANNEEV_XX", filter.Years)
                );
            }

            if (filter.Companies != null && filter.Companies.Count > 0)
            {
                criterionList.Add(
                    Criteria.In("CODSOC_SO", filter.Companies)
                );
            }

            if (filter.InvoicedThirds != null && filter.InvoicedThirds.Count > 0)
            {
                criterionList.Add(
                    Criteria.In("TIEFAC_CE", filter.InvoicedThirds)
                );
            }

            if (filter.Models != null && filter.Models.Count > 0)
            {
                criterionList.Add(
                    Criteria.In("CODMOD_MF", filter.Models)
                );
            }

            if (filter.ThirdTypes != null && filter.ThirdTypes.Count > 0)
            {
                criterionList.Add(
                    Criteria.In("TYPTIE_CE", filter.ThirdTypes)
                );
            }

            // With no criterion the options stay unfiltered. A single criterion is added on its
            // own, and two or more are combined with AND.
            if (criterionList.Count == 1)
            {
                options.AddCriterion(criterionList[0]);
            }
            else if (criterionList.Count > 1)
            {
                options.AddCriterion(Criteria.And(criterionList));
            }
            return options;
        }

        [HttpGet]
        [Route("factures/pdf/{idtDoc}")]
        [Produces("application/pdf")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IActionResult> GetPdf(string idtDoc)
        {
            // Unlike the other actions, this one builds no user context and fetches by idtDoc
            // alone.
            var manager = ManagerFactory.GetManager<IPdfBillingDocumentManager>();
            var result = await manager.GetPdf(dal.Dal, idtDoc);
            // When no PDF record matches idtDoc, a DataNotFoundException is thrown.
            if (result is null)
            {
                throw new Id.Common.Exceptions.Data.DataNotFoundException();
            }

            // Strips CR-LF pairs from the stored Base64 text, then decodes it into an in-memory
            // stream. The download name is always Document.pdf, whatever idtDoc is.
            var stream = new MemoryStream(Convert.FromBase64String(result.DOCPDF_XX.Replace("\r\n", "")));
            return new FileStreamResult(stream, "application/pdf")
            {
                FileDownloadName = "Document.pdf"
            };
        }


        [HttpGet]
        [Route("factures/{idt}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<BillingDocumentInfo> Get(string idt)
        {
            // Looks up one document by IDTCAL_CE without paging and loads all optional data. A
            // null or empty result throws DataNotFoundException, and if several entities match,
            // only the first one is mapped.
            var userContext = UserHelper.CreateUserContext();
            var manager = ManagerFactory.GetManager<IBillingDocumentManager>();
            var findOptions = new FindOptions();

            findOptions.AddCriterion(
                Criteria.Equals("IDTCAL_CE", idt)
            );
            var entities = await manager.GetDocuments(dal.Dal, DocumentKind.Calcul, userContext, findOptions, true, true, true);

            if (entities is null || entities.Count == 0)
            {
                throw new Id.Common.Exceptions.Data.DataNotFoundException();
            }

            IGenericMapper<BillingDocument, BillingDocumentInfo> mapper = new BillingDocumentDataToInfo();

            return mapper.Transform(entities[0]);
        }
    }
}
