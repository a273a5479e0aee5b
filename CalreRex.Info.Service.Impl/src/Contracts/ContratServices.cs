/*
 * Exposes contract data over HTTP. Each endpoint builds a user context, gets a manager from
 * ManagerFactory, queries through the injected IDalApports handle and maps the returned pcttent
 * rows to ContractInfo with ContractDataToInfo. Routes that take a company or third in their path
 * check access with DataAccessHelper before querying. The PDF-by-number route checks after
 * loading, since only the record tells which company and third it belongs to. When the caller asks
 * for invoiced thirds, RetrieveThirds enriches the finished list in batches of 50, adding thirds
 * first and their ventilations second, an order AddVentilation relies on.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping.Facturation;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Service.Contracts;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Contracts
{
    /// <summary>
    /// services relatif aux contrats
    /// </summary>
    [ApiController]
    [Route("ContratServices")]
    [ApiExplorerSettings(GroupName = "Contracts")]
    public class ContratServices : ControllerBase, IContractServices
    {
        /// <summary>
        /// Injected data access wrapper; its Dal property is the handle passed to every manager
        /// call and to every DataAccessHelper in this class.
        /// </summary>
        private IDalApports dal;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal"></param>
        public ContratServices(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Lists base contracts for a year. The year string goes to the manager as received,
        /// together with the user context; no DataAccessHelper check runs in this method. Each
        /// pcttent row becomes one ContractInfo in the manager's order, and an empty result gives
        /// an empty list.
        /// </summary>
        [HttpGet, Route("contrats/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<ContractInfo>> GetAllBaseContrats(string annee)
        {
            IContractsManager contrMgr = ManagerFactory.GetManager<IContractsManager>();
            UserContext userCtx = Business.Security.UserHelper.CreateUserContext();

            IList<pcttent> contracts = await contrMgr.GetAllBaseContracts(dal.Dal, annee, userCtx);

            List<ContractInfo> contractsInfo = new List<ContractInfo>();
            // A fresh mapper per request; every endpoint here uses the same ContractDataToInfo
            // transform, so headers have the same shape across routes.
            IGenericMapper<pcttent, ContractInfo> mapper = new ContractDataToInfo();

            foreach (var contract in contracts)
            {
                contractsInfo.Add(mapper.Transform(contract));
                
            }
            return contractsInfo;
        }

        /// <summary>
        /// Returns the harvester contracts under one base contract, given by number, company and
        /// year. With tiersFac set, invoiced thirds and their ventilations are added afterwards.
        /// </summary>
        [HttpGet]
        [Route("contrat/{id}/{societe}/{annee}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to company data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<ContractInfo>> GetContratcsInstances(string id, string societe, string annee, [FromQuery] bool tiersFac = false)
        {
            UserContext uContext = Business.Security.UserHelper.CreateUserContext();
            // Company access is checked before any contract lookup; if the check throws, no query
            // is made.
            await new DataAccessHelper(dal.Dal, uContext).CheckCompanyAuthorized(societe);

           IContractsManager cMgr = ManagerFactory.GetManager<IContractsManager>();

            // The single base contract is wrapped in a list because GetHarvesterContracts takes a
            // batch, the same call the POST route uses for several base contracts.
            BaseContract ctt = new BaseContract();
            ctt.Year = annee;
            ctt.ContractNumber = id;
            ctt.Company = societe;
            IList<BaseContract> lbase = new List<BaseContract>();
            lbase.Add(ctt);

            var datas = await cMgr.GetHarvesterContracts(dal.Dal, lbase, uContext);


            List<ContractInfo> result = new List<ContractInfo>();
            IGenericMapper<pcttent, ContractInfo> mapper = new ContractDataToInfo();
            foreach (var item in datas)
            {
                result.Add(mapper.Transform(item));
            }
            // Enrichment works on the mapped list, so thirds are matched on the ContractInfo key
            // fields rather than on the raw rows.
            if (tiersFac)
            {
                await RetrieveThirds(result);
            }
            return result;
        }

        /// <summary>
        /// Lists the contracts of one third for a company and year. Company access and then third
        /// access are checked before the query.
        /// </summary>
        [HttpGet]
        [Route("contrat/tiers/{tiers}/{societe}/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to company data or to third")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<ContractInfo>> GetHarvesterContrats(string tiers, string societe, string annee, [FromQuery] bool tiersFac = false)
        {
            UserContext context = Business.Security.UserHelper.CreateUserContext();
            await new DataAccessHelper(dal.Dal, context).CheckCompanyAuthorized(societe);
            await new DataAccessHelper(dal.Dal, context).CheckThirdAuthorized(tiers);

            IContractsManager mgr = ManagerFactory.GetManager<IContractsManager>();
            // GetContracts takes a list of thirds; here the list holds only the path value.
            IList<string> tls = new List<string>(new string[] { tiers });

            IList<Contract> datas = await mgr.GetContracts(dal.Dal, tls, societe, annee, context);


            List<ContractInfo> result = new List<ContractInfo>();
            IGenericMapper<pcttent, ContractInfo> mapper = new ContractDataToInfo();
            foreach (var item in datas)
            {
                // Each Contract carries its pcttent row in Header; only that header is mapped and
                // returned.
                result.Add(mapper.Transform(item.Header));
            }
            if (tiersFac)
            {
                await RetrieveThirds(result);
            }
            return result;
        }

        /// <summary>
        /// Batch form of the base-contract route: the caller posts several base contracts and gets
        /// all their harvester contracts in one list. Options.ThirdInvoiced plays the role of the
        /// tiersFac query flag; a missing Options counts as false.
        /// </summary>
        [HttpPost]
        [Route("contrats/get_contrats_livreurs/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<ContractInfo>> GetHarvesterContractsFromBasesContract(FindContratsLivreurModel model)
        {
            UserContext context = Business.Security.UserHelper.CreateUserContext();
            IContractsManager mgrContracts = ManagerFactory.GetManager<IContractsManager>();

            List<BaseContract> liste = new List<BaseContract>();
            // Only Company, Year and ContractNumber are copied into the manager's BaseContract; a
            // null BaseContracts list makes the foreach throw.
            foreach (var ct in model.BaseContracts)
            {
                BaseContract lct = new BaseContract()
                {
                    Company = ct.Company,
                    Year = ct.Year,
                    ContractNumber = ct.ContractNumber
                };
                liste.Add(lct);
            }
            IList<pcttent> datas = await mgrContracts.GetHarvesterContracts(dal.Dal, liste, context);

            List<ContractInfo> result = new List<ContractInfo>();
            IGenericMapper<pcttent, ContractInfo> mapper = new ContractDataToInfo();
            foreach (var item in datas)
            {
                result.Add(mapper.Transform(item));
            }
            if (model.Options?.ThirdInvoiced ?? false)
            {
                await RetrieveThirds(result);
            }
            return result;
        }


        /// <summary>
        /// Returns detailed harvester contracts for the posted keys, with broker, press,
        /// responsible, confirmation number and the record numbers of stored PDFs.
        /// GetSingleHarvesterContract delegates here.
        /// </summary>
        [HttpPost]
        [Route("contrats/get_contrats_livreurs_details/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<ContractInfo>> GetHarvesterContract(FindContratsLivreurDetailsModel model)
        {
            UserContext context = Business.Security.UserHelper.CreateUserContext();
            IContractsManager mgrContracts = ManagerFactory.GetManager<IContractsManager>();
            IPdfContractManager managerPdf = ManagerFactory.GetManager<IPdfContractManager>();

            List<HarvesterContract> liste = new List<HarvesterContract>();
            foreach (var ct in model.HarvesterContracts)
            {
                // All five key parts are copied, so each entry names one exact harvester contract.
                HarvesterContract lct = new HarvesterContract()
                {
                    Company = ct.Company,
                    Year = ct.Year,
                    ContractNumber = ct.ContractNumber,
                    ContractIndex = ct.ContractIndex,
                    Third = ct.Third
                };
                liste.Add(lct);
            }
            IList<HarvesterContractInfos> datas = await mgrContracts.GetHarvestContract(dal.Dal, liste, context);

            List<ContractInfo> ctInfo = new List<ContractInfo>();
            IGenericMapper<pcttent, ContractInfo> mapper = new ContractDataToInfo();
            foreach (var item in datas)
            {
                // One PDF query per contract, keyed by the five values read back from the row,
                // year included, so a list of n contracts makes n PDF queries.
                IList<pcttdoc> pdfs = await managerPdf.GetPdf(dal.Dal,
                    item.Contract.NUMCTT_TT,
                    item.Contract.CODSOC_SO,
                    item.Contract.INDCTT_TT,
                    item.Contract.ANNEEV_XX,
                    item.Contract.CODTIE_TI, context);
                ContractInfo cInfo = new ContractInfo();
                cInfo = mapper.Transform(item.Contract);
                // Broker and press stay null when the manager returned none, so clients must
                // expect missing parties.
                if (item.Broker != null)
                {
                    cInfo.Brorker = new Model.Facturation.Third();
                    cInfo.Brorker.Code = item.Broker.ThirdCode;
                    cInfo.Brorker.Name = item.Broker.ThirdName;

                }
                if (item.Press != null)
                {
                    cInfo.Press = new Model.Facturation.Third();
                    cInfo.Press.Code = item.Press.ThirdCode;
                    cInfo.Press.Name = item.Press.ThirdName;
                }
                cInfo.Responsible = item.Responsible;
                cInfo.ConfirmationNumber = item.ConfirmationNumber;
                // Pdf is created only when at least one document exists; a contract without PDFs
                // keeps Pdf null rather than an empty list. Example: two documents with record
                // numbers 7 and 9 give Pdf = [7, 9].
                foreach (pcttdoc pdf in pdfs)
                {
                    if (cInfo.Pdf == null) cInfo.Pdf = new List<long>();
                    cInfo.Pdf.Add(pdf.NUMENR_XX);
                }
                ctInfo.Add(cInfo);
            }

            if (model.Options?.ThirdInvoiced ?? false)
            {
                await RetrieveThirds(ctInfo);
            }
            return ctInfo;

        }

        /// <summary>
        /// Single-contract lookup by its five key parts. After both access checks it builds a
        /// one-entry FindContratsLivreurDetailsModel and reuses GetHarvesterContract, so the result
        /// carries the same details and the optional invoiced thirds.
        /// </summary>
        [HttpGet]
        [Route("contrat/{annee}/{tier}/{numct}/{indct}/{soc}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to company data or to third")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<ContractInfo> GetSingleHarvesterContract(string annee, string tier, string numct, string indct, string soc, [FromQuery] bool tiersFac = false)
        {
            UserContext context = Business.Security.UserHelper.CreateUserContext();
            await new DataAccessHelper(dal.Dal, context).CheckCompanyAuthorized(soc);
            await new DataAccessHelper(dal.Dal, context).CheckThirdAuthorized(tier);

            HarvesterContractInfo contr = new HarvesterContractInfo();
            contr.Year = annee;
            contr.ContractIndex = indct;
            contr.ContractNumber = numct;
            contr.Company = soc;
            contr.Third = tier;
            IList<HarvesterContractInfo> ctr = new List<HarvesterContractInfo>() { contr };
            ContractOptions options = new ContractOptions();
            options.ThirdInvoiced = tiersFac;
            FindContratsLivreurDetailsModel model = new FindContratsLivreurDetailsModel()
            {
                HarvesterContracts = ctr,
                Options = options
            };
            var fContr = await GetHarvesterContract(model);
            // An empty result becomes DataNotFoundException, declared as the 404 response; when
            // several contracts come back, only the first is returned.
            if (fContr.Count == 0)
            {
                throw new DataNotFoundException();
            }
            return fContr[0];

        }

        /// <summary>
        /// Filtered search over harvester contracts. CreateFindOptions turns the filter into
        /// FindOptions. Unlike the detail route, PDFs are described by identifier and checksum
        /// instead of being loaded as documents.
        /// </summary>
        [HttpPost]
        [Route("contrats/contrats_livreurs/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<ContractInfo>> GetAllHarvesterContracts(ContractFilter filter)
        {
            UserContext context = Business.Security.UserHelper.CreateUserContext();
            IContractsManager mgrContracts = ManagerFactory.GetManager<IContractsManager>();
            IPdfContractManager managerPdf = ManagerFactory.GetManager<IPdfContractManager>();
            FindOptions findOptions = CreateFindOptions(filter);

            IList<HarvesterContractInfos> datas = await mgrContracts.GetAllHarvesterContracts(dal.Dal, findOptions, context);

            // No match returns null, not an empty list, and skips the enrichment below.
            if (datas == null || datas.Count == 0) { return null; }

            List<ContractInfo> ctInfo = new List<ContractInfo>();
            IGenericMapper<pcttent, ContractInfo> mapper = new ContractDataToInfo();
            foreach (var item in datas)
            {

                ContractInfo cInfo = new ContractInfo();
                cInfo = mapper.Transform(item.Contract);
                if (item.Broker != null)
                {
                    cInfo.Brorker = new Model.Facturation.Third();
                    cInfo.Brorker.Code = item.Broker.ThirdCode;
                    cInfo.Brorker.Name = item.Broker.ThirdName;

                }
                if (item.Press != null)
                {
                    cInfo.Press = new Model.Facturation.Third();
                    cInfo.Press.Code = item.Press.ThirdCode;
                    cInfo.Press.Name = item.Press.ThirdName;
                }
                cInfo.Responsible = item.Responsible;
                cInfo.ConfirmationNumber = item.ConfirmationNumber;
                // The year is passed as null here, so PDF identifiers are looked up by number,
                // company, index and third only.
                IList<PdfContractSumUp> sum = await managerPdf.GetPdfIdentifiers(dal.Dal, item.Contract.NUMCTT_TT,
                    item.Contract.CODSOC_SO,
                    item.Contract.INDCTT_TT, null,
                    item.Contract.CODTIE_TI, context);
                if (sum != null && sum.Count > 0) {
                    cInfo.Pdf = sum.Select(x => x.Identifier).ToList();
                    // The checksum map is keyed by identifier, and ToDictionary throws
                    // ArgumentException if two entries share one. Example: identifiers 4 and 5
                    // with checksums a and b give Pdf = [4, 5] and ChecksumPdf = {4: a, 5: b}.
                    cInfo.ChecksumPdf = sum.Select(x => x).ToDictionary(x => x.Identifier, x => x.Checksum);
                }
                ctInfo.Add(cInfo);
            }
            // A null filter or null Options means no enrichment.
            if (filter?.Options?.ThirdInvoiced ?? false)
            {
                await RetrieveThirds(ctInfo);
            }
            return ctInfo;
        }

        /// <summary>
        /// Builds one In criterion per non-empty filter list and combines them. Example: only Years
        /// filled gives a single In on ANNEEV_XX. Years and Companies both filled give And(In
        /// ANNEEV_XX, In CODSOC_SO). With every list null or empty no criterion is added, so the
        /// manager receives an unfiltered FindOptions.
        /// </summary>
        private FindOptions CreateFindOptions(ContractFilter filter)
        {
            FindOptions options = new FindOptions();

            IList<IQueryCriterion> crits = new List<IQueryCriterion>();

            // filter itself is dereferenced without a null check, so callers must pass one; a null
            // or empty list only drops that condition.
            if (filter.Years is not null && filter.Years.Count > 0)
            {
                crits.Add(Criteria.In("ANNEEV_XX", filter.Years));
            }
            if (filter.Companies is not null && filter.Companies.Count > 0)
            {
                crits.Add(Criteria.In("CODSOC_SO", filter.Companies));
            }
            if (filter.Harvesters is not null && filter.Harvesters.Count > 0)
            {
                crits.Add(Criteria.In("CODTIE_TI", filter.Harvesters));
            }
            if (filter.ContractNumbers is not null && filter.ContractNumbers.Count > 0)
            {
                crits.Add(Criteria.In("NUMCTT_TT", filter.ContractNumbers));
            }

            // A lone criterion is added as is rather than wrapped in a one-element And.
            if (crits.Count == 1)
            {
                options.AddCriterion(crits[0]);
            }
            else if (crits.Count > 1)
            {
                options.AddCriterion(Criteria.And(crits));
            }
            return options;
        }

        /// <summary>
        /// Streams one stored PDF by its record number. The record is loaded first, and the company
        /// and third checks use its own CODSOC_SO and CODTIE_TI, since the route carries neither.
        /// </summary>
        [HttpGet]
        [Route("contrats/get_pdf/{numEnr}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to company data or to third")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        [Produces("application/pdf")]
        public async Task<IActionResult> GetPdfForNum(string numEnr)
        {
            UserContext context = Business.Security.UserHelper.CreateUserContext();
            IPdfContractManager managerPdf = ManagerFactory.GetManager<IPdfContractManager>();

            // uint.Parse throws FormatException for a non-numeric value and OverflowException for
            // one outside the uint range, before any query runs.
            pcttdoc data = await managerPdf.GetPdfFromNum(dal.Dal, uint.Parse(numEnr), context);
            if(data == null)
            {
                throw new DataNotFoundException();
            }
            await new DataAccessHelper(dal.Dal, context).CheckCompanyAuthorized(data.CODSOC_SO);
            await new DataAccessHelper(dal.Dal, context).CheckThirdAuthorized(data.CODTIE_TI);
            // DOCPDF_XX holds the document as base64 text; CRLF pairs are removed and the decoded
            // bytes are served from memory as application/pdf.
            FileStreamResult fsr = new FileStreamResult(new MemoryStream(Convert.FromBase64String(data.DOCPDF_XX.Replace("\r\n", ""))), "application/pdf");
            // The download name joins third, contract number and index with dashes; third T1,
            // contract C9 and index 01 give T1-C9-01.PDF.
            string filename = data.CODTIE_TI + "-" + data.NUMCTT_TT + "-" + data.INDCTT_TT + ".PDF";
            fsr.FileDownloadName = filename;
            return fsr;
        }

        /// <summary>
        /// Streams the PDF of a contract given by its five key parts, after company and third
        /// checks on the path values.
        /// </summary>
        [HttpGet]
        [Route("contrats/get_pdf/{annee}/{tiers}/{numct}/{indct}/{soc}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to company data or to third")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        [Produces("application/pdf")]
        public async Task<IActionResult> GetPdf(string annee, string tiers, string numct, string indct, string soc)
        {
            UserContext context = Business.Security.UserHelper.CreateUserContext();
            await new DataAccessHelper(dal.Dal, context).CheckCompanyAuthorized(soc);
            await new DataAccessHelper(dal.Dal, context).CheckThirdAuthorized(tiers);

            IPdfContractManager managerPdf = ManagerFactory.GetManager<IPdfContractManager>();

            IList<pcttdoc> datas = await managerPdf.GetPdf(dal.Dal, numct, soc, indct, annee, tiers, context);
            // A null or empty result is reported as not found; when several documents match, only
            // the first is served.
            if (datas == null || datas.Count == 0) {
                throw new DataNotFoundException();
            }
            FileStreamResult fsr = new FileStreamResult(new MemoryStream(Convert.FromBase64String(datas[0].DOCPDF_XX.Replace("\r\n", ""))), "application/pdf");
            string filename = datas[0].CODTIE_TI + "-" + datas[0].NUMCTT_TT + "-" + datas[0].INDCTT_TT + ".PDF";
            fsr.FileDownloadName = filename;
            return fsr;
        }

        /// <summary>
        /// Retrieve and add the thirds to the input contracts
        /// </summary>
        /// <param name="contrats">contracts to add to</param>
        /// <returns></returns>
        private async Task RetrieveThirds(List<ContractInfo> contrats)
        {
            // Contracts are processed in batches of 50, so each database round trip carries at
            // most 50 OR-ed conditions. Example: 120 contracts run three batches of 50, 50 and 20.
            // With 100 contracts there are exactly two, and the final block is skipped because
            // temp is empty.
            IList<IQueryCriterion> crits = new List<IQueryCriterion>();
            IList<ContractInfo> temp = new List<ContractInfo>();

            foreach (var c in contrats)
            {
                crits.Add(CreateCriteriaFromContratInfo(c));
                // temp holds the same ContractInfo references as contrats, so thirds attached
                // through it appear in the caller's list, and it mirrors crits entry for entry.
                temp.Add(c);

                // When 50 criteria are reached, make the query and create the contract header
                if (crits.Count % 50 == 0)
                {
                    // Retrieve the database records using a single query
                    await DoRetrieveThirds(dal.Dal, crits, temp);
                    // Clear all the information
                    crits.Clear();
                    temp.Clear();
                }
            }
            // reste dans crits <50
            if (temp.Count > 0)
            {
                // Leftover batch of fewer than 50; crits and temp have the same count here.
                await DoRetrieveThirds(dal.Dal, crits, temp);
            }
        }

        /// <summary>
        /// Transform the ContractObject in a criteria
        /// </summary>
        /// <param name="ci">Contract to transform</param>
        /// <returns>The criteria corresponding to the contract</returns>
        private IQueryCriterion CreateCriteriaFromContratInfo(ContractInfo ci)
        {
            // Five equalities identify one contract by year, company, number, index and third;
            // DoRetrieveThirds matches result rows back on these same five fields.
            return Criteria.And(
                        Criteria.Equals("ANNEEV_XX", ci.Year),
                        Criteria.Equals("CODSOC_SO", ci.Company),
                        Criteria.Equals("NUMCTT_TT", ci.ContractNumber),
                        Criteria.Equals("INDCTT_TT", ci.ContractIndex),
                        Criteria.Equals("CODTIE_TI", ci.Third));
        }

        /// <summary>
        /// Create a FindOptions with the input criteria list and execute the query to retrieve the thirds.
        /// Then associate the thirds found to their contract if it exists in the input list of contracts
        /// </summary>
        /// <param name="crits"></param>
        /// <param name="temp"></param>
        /// <returns></returns>
        private async Task DoRetrieveThirds(ILanteNiaDal dal, IList<IQueryCriterion> crits, IList<ContractInfo> temp)
        {
            // One FindOptions, the OR of the batch's contract criteria, serves both the thirds
            // query and the ventilation query below.
            FindOptions fopts = new FindOptions();
            fopts.AddCriterion(Criteria.Or(crits));

            var thirds = await ManagerFactory.GetManager<IContractThirdInvoicedManager>().GetAllAsync(dal, fopts);

            foreach (var t in thirds)
            {
                // Linear search over at most 50 contracts for each row; rows whose key matches no
                // contract in the batch are ignored.
                ContractInfo ci = temp.FirstOrDefault(c => c.Year.Equals(t.ANNEEV_XX) &&
                    c.Company.Equals(t.CODSOC_SO) &&
                    c.ContractNumber.Equals(t.NUMCTT_TT) &&
                    c.ContractIndex.Equals(t.INDCTT_TT) &&
                    c.Third.Equals(t.CODTIE_TI));
                // The blank-type row is the contract's own row, not an invoiced third.
                if (ci != null && t.TYPTIE_TT != "")
                {
                    AddThirdToContract(ci, t);
                }
            }


            // This call is synchronous, unlike GetAllAsync above. It runs after the thirds are
            // attached because AddVentilation only fills thirds that already exist.
            IList<pcttrib> ventilations = ManagerFactory.GetManager<IContractThirdInvoiceVentilationManager>().GetAll(dal, fopts);
            foreach (var r in ventilations)
            {
                ContractInfo ci = temp.FirstOrDefault(c => c.Year.Equals(r.ANNEEV_XX) &&
                    c.Company.Equals(r.CODSOC_SO) &&
                    c.ContractNumber.Equals(r.NUMCTT_TT) &&
                    c.ContractIndex.Equals(r.INDCTT_TT) &&
                    c.Third.Equals(r.CODTIE_TI));
                // Blank-type rows are skipped here as in the thirds loop.
                if (ci != null && r.TYPTIE_TT != "")
                {
                    AddVentilation(ci, r);
                }
            }
        }

        /// <summary>
        /// Database informations to Contract third object
        /// </summary>
        /// <param name="ci">Not nul contract info object</param>
        /// <param name="t">Not null database table object</param>
        private void AddThirdToContract(ContractInfo ci, pctttie t)
        {
            // The row's type string selects the dictionary key. Thirds are grouped by
            // InvoicedThirdType, and several thirds of one type share a list in query order.
            var type = EnumHelper.ToEnum<InvoicedThirdType>(t.TYPTIE_TT);

            // The dictionary and each per-type list are created on first use, so a contract with
            // no invoiced third keeps InvoicedThirds null.
            if (ci.InvoicedThirds == null)
            {
                ci.InvoicedThirds = new Dictionary<InvoicedThirdType, IList<ContractInvoicedThird>>();
            }
            if (!ci.InvoicedThirds.ContainsKey(type))
            {
                ci.InvoicedThirds.Add(type, new List<ContractInvoicedThird>());
            }

            // The invoiced third's code comes from CODTIE_TT, while CODTIE_TI is the contract's
            // own third used for matching.
            ci.InvoicedThirds[type].Add(
                new ContractInvoicedThird()
                {
                    Third = t.CODTIE_TT,
                    BillingModel = t.CODMOD_MF,
                    BuyPaymentChoice = t.MRGACH_TT,
                    SellPaymentChoice = t.MRGVTE_TT,
                    BuyVatSuspended = t.SUTACH_TT,
                    SellVatSuspended = t.SUTVTE_TT,
                    Percentage = t.PRCMNT_TT
                }
            );
        }

        /// <summary>
        /// Database information into Contract invoice ventilation of the given Third
        /// </summary>
        /// <param name="ci">Not null contract info object</param>
        /// <param name="r">Not null database table object</param>
        private void AddVentilation(ContractInfo ci, pcttrib r)
        {
            // A ventilation row is attached to an invoiced third already added by
            // AddThirdToContract; if its type or third is absent, the row is dropped without
            // error.
            var type = EnumHelper.ToEnum<InvoicedThirdType>(r.TYPTIE_TT);

            if (ci.InvoicedThirds == null || !ci.InvoicedThirds.ContainsKey(type))
            {
                return;
            }

            // The target is found by third code and billing model, the pair AddThirdToContract
            // stored from CODTIE_TT and CODMOD_MF; only the first match receives the row.
            var third = ci.InvoicedThirds[type].FirstOrDefault(t => t.Third.Equals(r.CODTIE_TT) && t.BillingModel.Equals(r.CODMOD_MF));
            if (third != null)
            {
                if (third.Ventilation == null)
                {
                    third.Ventilation = new List<ThirdVentilation>();
                }

                // TIERIB_TR is stored as the ventilation's own third, separate from the invoiced
                // third it sits under. Example: an invoiced third with two ventilation rows at 60
                // and 40 percent ends with a Ventilation list of two entries in query order.
                third.Ventilation.Add(new ThirdVentilation()
                {
                    Third = r.TIERIB_TR,
                    PaymentChoice = r.CODMRG_MR,
                    AccountNumber = r.CPTTIE_BQ,
                    Percentage = r.POURCE_TT
                });
            }
        }
    }
}
