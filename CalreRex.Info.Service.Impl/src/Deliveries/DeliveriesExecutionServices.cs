/*
 * Builds a yearly "realised" report for harvesters or for presses and serves it through four HTTP
 * endpoints. The report sets a quantity calculated from harvest duties and worked surfaces beside
 * the quantity actually delivered. The two GET endpoints check the caller's access to one
 * harvester or press centre, then wrap the id in a one-element list; the two POST endpoints pass
 * the filter's lists straight to the builders. Each builder first creates one ExecutionInfo per
 * key from duties and surfaces, then adds delivery quantities only to keys made in that first
 * pass. It then fills regions through PopulateRegion and per-group totals through
 * ComputeTotalisation.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Deliveries;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Articles;
using CalreRex.Info.Model.Deliveries;
using CalreRex.Info.Service.Deliveries;
using Id.Common;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Deliveries
{
    /// <summary>
    /// Classe d'implementation des services relatives aux réalisations des apports
    /// </summary>
    [ApiController]
    [Route("RealiseServices")]
    [ApiExplorerSettings(GroupName = "Deliveries")]
    public class DeliveriesExecutionServices : ControllerBase, IDeliveriesExecutionServices
    {
        /// <summary>Manager de la dal</summary>
        private IDalApports dal;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dal">Dal apports</param>
        public DeliveriesExecutionServices(IDalApports dal)
        {
            // The wrapper is kept for the controller's lifetime; only its Dal property is used,
            // and it is handed to every manager call below.
            this.dal = dal;
        }
        /// <summary>
        /// Pour un livreur, recupère les réalisées d' apports. de la base ARAMIS Les référentiels sont déjà renseignés
        /// </summary>
        /// <param name="id">Id livreur</param>
        /// <param name="annee">Annee de la campagne</param>
        /// <param name="detailCentre">Indique si les resultats doivent être detaillé par centre</param>
        ///<returns>Informations de réalisé d'enlevement</returns>
        private async Task<IList<ExecutionInfo>> GetRealisesLivreur(IList<string> id, string annee, bool detailCentre = false)
        {
            //récupération user
            UserContext context = UserHelper.CreateUserContext();
            // Harvester report: loads the deliveries, surfaces and harvest duties of the given
            // third codes for the campaign year, all with the same id list, then merges them into
            // one ExecutionInfo per third. The user context built above goes only to the duties
            // query.
            ISurfaceManager surfaceManager = ManagerFactory.GetManager<ISurfaceManager>();
            IContractHarvestDutiesManager droitsVendangeManager = ManagerFactory.GetManager<IContractHarvestDutiesManager>();
            // récupération des apports
            IList<Data.Entities.Manager.Deliveries.Delivery> apport = await ManagerFactory.GetManager<IDeliveryManager>().GetDeliveries(dal.Dal, annee, id);
            // récupération des surfaces
            List<Surface> surf = (List<Surface>)await surfaceManager.GetSurfaces(dal.Dal, id, annee);
            IList<Data.Entities.Manager.Harvest.Duty.HarvestDuties> droitsVendange = await droitsVendangeManager.GetDutiesByHarvester(dal.Dal, id, annee, context);
            // récupération du code article par défaut
            ArticleInfo articleDefaut = await GetArticleDefaut();
            /* réalisés de vendange */
            IDictionary<string, ExecutionInfo> dictRealise = new Dictionary<string, ExecutionInfo>();
            // First pass, calculated quantities: each duty is paired with every surface of the
            // same third and commitment rule. A duty spread over several surfaces is therefore
            // split across them, and a surface with no matching duty contributes nothing.
            foreach (var d in droitsVendange)
            {
                foreach (var s in surf.FindAll(x => x.ThirdCode == d.Third && x.CommitmentRule == d.CommitmentRule))
                {
                    ExecutionInfo real;
                    // The dictionary is keyed by third code, so every surface of one harvester
                    // feeds a single ExecutionInfo, whichever duty it came from.
                    if (!dictRealise.TryGetValue(s.ThirdCode, out real))
                    {
                        real = new ExecutionInfo();
                        real.Details = new List<ExecutionDetailsInfo>();
                        real.Total = new List<ExecutionTotalInfo>();
                        real.Harvester = s.ThirdCode;
                        dictRealise.Add(real.Harvester, real);
                    }
                    // With detailCentre false the centre is the empty string for every line, so
                    // surfaces from different centres fall into the same detail; with it true, the
                    // centre becomes part of the detail key.
                    var centre = detailCentre ? s.CenterCode : string.Empty;
                    // A detail is identified by year, paying company, third, contract number and
                    // index, ranking, grape variety, town, centre, the fixed type "PES" and the
                    // default article code. A surface matching an existing detail adds to it
                    // instead of creating a new one.
                    var detail = real.Details.FirstOrDefault(dtl => dtl.Year == s.Year
                                                            && d.Contract.Company == dtl.PaymentCompany
                                                            && s.ThirdCode == dtl.Harvester
                                                            && d.Contract.Number == dtl.ContractNumber
                                                            && d.Contract.Index == dtl.ContractIndex
                                                            && d.Ranking == dtl.Ranking
                                                            && s.GrapeVariety == dtl.GrapeVariety
                                                            && s.Town == dtl.Town
                                                            && dtl.Type == "PES"
                                                            && dtl.Article == articleDefaut.Code
                                                            && dtl.Center == centre);

                    // A new detail copies its variety, town and year from the surface and its
                    // contract, company and ranking from the duty; its quantities start at zero
                    // and are filled just below.
                    if (detail == null)
                    {
                        detail = new ExecutionDetailsInfo();
                        detail.Year = s.Year;
                        detail.Harvester = s.ThirdCode;
                        detail.Center = centre;
                        detail.GrapeVarietyLabel = s.GrapeVarietyLabel;
                        detail.GrapeVariety = s.GrapeVariety;
                        detail.TownLabel = s.TownName;
                        detail.Town = s.Town;
                        detail.Article = articleDefaut.Code;
                        detail.Unit = articleDefaut.Unit;
                        detail.Type = "PES";
                        detail.PaymentCompany = d.Contract.Company;
                        detail.ContractNumber = d.Contract.Number;
                        detail.ContractIndex = d.Contract.Index;
                        detail.Ranking = d.Ranking;
                        real.Details.Add(detail);
                    }
                    detail.Area += s.WorkedArea;
                    // The duty's kilos are shared in proportion to the surface's worked area and
                    // rounded per surface: TotalKilos 10000, WorkedArea 0.5 and TotalArea 2 give
                    // 10000 × 0.5 / 2 = 2500. Math.Round without a mode rounds halves to even, and
                    // each share is rounded separately, so the sum of shares can differ slightly
                    // from TotalKilos.
                    var quantite = Math.Round(d.TotalKilos * s.WorkedArea / d.TotalArea);
                    detail.CalculatedQuantity += quantite;

                    // At harvester level, Area and TotalSurface both accumulate the same worked
                    // area, and TotalKilos the same rounded share that went into the detail.
                    real.Area += s.WorkedArea;
                    real.TotalKilos += quantite;
                    real.TotalSurface += s.WorkedArea;
                }
            }
            /* Apports réalises */

            Cache<string, string> cepageCache = new Cache<string, string>();
            // The OnMiss loader fetches a grape variety label by code from its manager when the
            // cache lacks it; a code with no record yields a null label through the
            // null-conditional access.
            cepageCache.OnMiss = async (x) => { return (await ManagerFactory.GetManager<IGrapeVarietyManager>().GetByCode(dal.Dal, new GrapeVarietyPk { Code = x }).GetObjectAsync())?.LIBCEP_CE; };

            Cache<string, string> communeCache = new Cache<string, string>();
            communeCache.OnMiss = async (x) => { return (await ManagerFactory.GetManager<ITownManager>().GetByCode(dal.Dal, new TownPk { Code = x }).GetObjectAsync())?.LIBCOM_CO; };

            // Second pass, executed quantities: each delivery line adds its QUANTI_PP to the
            // report of its third.
            foreach (var a in apport)
            {
                // Lines typed "REB" are skipped entirely, as the trailing comment explains.
                if (a.Papport.TYPLIG_PP != "REB")
                {
                    ExecutionInfo real;
                    // A delivery whose third got no entry in the first pass, because no duty
                    // matched one of its surfaces, is dropped. The report therefore contains only
                    // harvesters that have calculated lines.
                    if (dictRealise.TryGetValue(a.Papport.CODTIE_TI, out real))
                    {
                        var centre = detailCentre ? a.Papport.CODCEN_CN : string.Empty;
                        // The match uses the delivery's own line type and article code. A delivery
                        // lands on a first-pass detail only when it is of type "PES" with the
                        // default article and agrees on every other key field; otherwise it starts
                        // a detail of its own.
                        var detail = real.Details.FirstOrDefault(d => d.Year == a.Papport.ANNEEV_XX
                                                                &&
                                                                // Societe identique
                                                                a.Papport.SOCIET_TT == d.PaymentCompany &&
                                                                // Tiers identique
                                                                a.Papport.CODTIE_TI == d.Harvester
                                                                &&
                                                                //Numéro de contrat identique
                                                                a.Papport.NUMCTT_TT == d.ContractNumber
                                                                &&
                                                                //Indice de contrat identique
                                                                a.Papport.INDCTT_TT == d.ContractIndex
                                                                &&
                                                                //Tiers et code article identiques
                                                                a.Papport.CODTIE_TI == d.Harvester && a.Papport.CODART_AR == d.Article
                                                                &&
                                                                //Le classement identique
                                                                a.Papport.PSAPPL_PP == d.Ranking
                                                                &&
                                                                //Le code cepage identique
                                                                a.Papport.PSCEPA_PP == d.GrapeVariety
                                                                &&
                                                                // Le code commune identique
                                                                a.Papport.SDCOMM_PP == d.Town
                                                                &&
                                                                //Le type ligne identique PES
                                                                a.Papport.TYPLIG_PP == d.Type
                                                                &&
                                                                // Centre identique
                                                                d.Center == centre
                                                                );

                        if (detail != null)
                        {
                            // Repeated deliveries with the same key accumulate, so several
                            // deliveries of one variety from one town under one contract show as a
                            // single line.
                            detail.ExecutedQuantity += a.Papport.QUANTI_PP;
                        }
                        else
                        {

                            // A delivery-only detail has no calculated quantity; later deliveries
                            // with the same key find it through the search above and add to its
                            // ExecutedQuantity.
                            detail = new ExecutionDetailsInfo();
                            detail.Year = a.Papport.ANNEEV_XX;
                            detail.Harvester = a.Papport.CODTIE_TI;
                            detail.Center = centre;
                            // Unlike first-pass details, whose labels come from the surface, these
                            // labels are resolved through the caches and may be null.
                            detail.GrapeVarietyLabel = await cepageCache.Get(a.Papport.PSCEPA_PP);
                            detail.GrapeVariety = a.Papport.PSCEPA_PP;
                            detail.TownLabel = await communeCache.Get(a.Papport.SDCOMM_PP);
                            detail.Town = a.Papport.SDCOMM_PP;
                            // Area stays zero on delivery-only details, so only surfaces
                            // contribute area.
                            detail.Area = 0; // On ne peut pas faire la somme des surfaces
                            detail.Article = a.Article.CODART_AR;
                            detail.Unit = a.Article.CODUNI_UF;
                            detail.Type = a.Papport.TYPLIG_PP;
                            detail.PaymentCompany = a.Papport.SOCIET_TT;
                            detail.ContractNumber = a.Papport.NUMCTT_TT;
                            detail.ContractIndex = a.Papport.INDCTT_TT;
                            detail.Ranking = a.Papport.PSAPPL_PP;
                            detail.ExecutedQuantity += a.Papport.QUANTI_PP;
                            real.Details.Add(detail);
                        }
                    }
                }//On ne prend pas en compte les vins de rebêche car ce sont des écoulements et pas du vendangé
            }
            // PopulateRegion changes the details in place and ComputeTotalisation replaces each
            // Total list, so the returned list carries both.
            var realise = new List<ExecutionInfo>(dictRealise.Values);
            await PopulateRegion(realise);
            ComputeTotalisation(realise);
            return realise;

        }



        /// <summary>
        /// Sets Region and RegionLabel on every detail from the default region of its town and
        /// grape variety pair. The cache key is a Tuple, which compares by value, so equal pairs
        /// are equal keys. When GetDefaultRegion returns null, the detail's region fields are left
        /// as they were.
        /// </summary>
        private async Task PopulateRegion(List<ExecutionInfo> realise)
        {

            ITownManager manager = ManagerFactory.GetManager<ITownManager>();
            Cache<System.Tuple<string, string>, CalreRex.Data.Entities.Model.pregion> regionsCache = new Cache<System.Tuple<string, string>, CalreRex.Data.Entities.Model.pregion>();
            regionsCache.OnMiss = async (x) => { return await manager.GetDefaultRegion(dal.Dal, x.Item1, x.Item2); };
            foreach (var d in realise)
            {
                foreach (var detail in d.Details)
                {
                    // For delivery-only details the town and variety codes come from the delivery
                    // line, for calculated details from the surface.
                    Data.Entities.Model.pregion region = await regionsCache.Get(Tuple.Create(detail.Town, detail.GrapeVariety));
                    if (region != null)
                    {
                        detail.Region = region.CODREG_RE;
                        detail.RegionLabel = region.LIBREG_RE;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds each ExecutionInfo's Total list from its details, grouping by year, article,
        /// ranking and harvester; town, variety, contract, centre and type are ignored, so details
        /// differing only there are summed. Example: two details with the same year, article and
        /// ranking, calculated 2500 and 1500 and executed 2400 and 0, give one total of 4000
        /// calculated and 2400 executed.
        /// </summary>
        private void ComputeTotalisation(List<ExecutionInfo> realise)
        {
            foreach (var d in realise)
            {
                List<ExecutionTotalInfo> total = new List<ExecutionTotalInfo>();
                foreach (var detail in d.Details)
                {
                    // Find is a linear search over the groups built so far for this ExecutionInfo
                    // only; totals never mix different ExecutionInfo entries.
                    var entree = total.Find(
                        x => x.Year == detail.Year &&
                            x.Article == detail.Article &&
                            x.Ranking == detail.Ranking &&
                            x.Harvester == detail.Harvester);

                    if (entree == null)
                    {
                        entree = new ExecutionTotalInfo();
                        entree.Harvester = detail.Harvester;
                        entree.Year = detail.Year;
                        entree.Article = detail.Article;
                        entree.Ranking = detail.Ranking;
                        // The unit is taken from the first detail of the group; later details of
                        // the same group are not compared on it.
                        entree.Unit = detail.Unit;
                        total.Add(entree);
                    }
                    entree.CalculatedQuantity += detail.CalculatedQuantity;
                    entree.ExecutedQuantity += detail.ExecutedQuantity;
                }
                // The previous Total list, including the empty one created in the first pass, is
                // replaced rather than added to, so the totals are always recomputed from the
                // details alone.
                d.Total = total;
            }
        }


        /// <summary>
        /// Pour un pressoir, recupère les réalisées d' apports. de la base ARAMIS Les référentiels sont déjà renseignés
        /// </summary>
        /// <param name="id">Id pressoir</param>
        /// <param name="annee">Annee de la campagne</param>
        /// <param name="options">Options de recherche</param>
        ///<returns>Informations de réalisés d'enlevements</returns>
        private async Task<IList<ExecutionInfo>> GetRealisesPressoir(IList<string> id, string annee, FindOptions options = null)
        {
            // récupération Context utilisateur
            UserContext context = UserHelper.CreateUserContext();
            // Press report: duties come from the press ids, and surfaces and deliveries are then
            // loaded for the distinct harvesters named in those duties. The data thus covers those
            // harvesters' whole activity and is narrowed to presses only through the centre
            // mapping below.
            ISurfaceManager surfaceManager = ManagerFactory.GetManager<ISurfaceManager>();
            ICenterManager centreManager = ManagerFactory.GetManager<ICenterManager>();
            IContractHarvestDutiesManager dad = ManagerFactory.GetManager<IContractHarvestDutiesManager>();
            IDeliveryManager apportManager = ManagerFactory.GetManager<IDeliveryManager>();
            // récupération des droits de vendange
            var droitsVendange = await dad.GetDutiesByPress(dal.Dal, id, annee, context);
            // Récupération des livreurs
            IList<string> livreurs = new List<string>();
            // Collects each harvester once; List.Contains makes this a linear scan per duty.
            foreach (var d in droitsVendange)
            {
                if (!livreurs.Contains(d.Third))
                    livreurs.Add(d.Third);
            }

            // récupération des surfaces
            List<Surface> surf = (List<Surface>)await surfaceManager.GetSurfaces(dal.Dal, livreurs, annee);
            // récupération des apports
            IList<Data.Entities.Manager.Deliveries.Delivery> apport = await apportManager.GetDeliveries(dal.Dal, annee, livreurs);
            // récupération du code article par défaut
            ArticleInfo articleDefaut = await GetArticleDefaut();
            /* réalisés de vendange */
            IDictionary<string, ExecutionInfo> dictRealise = new Dictionary<string, ExecutionInfo>();
            // Every centre code seen on a surface or a delivery is gathered once, so the
            // centre-to-press mapping is fetched in a single call. Empty or null codes may be
            // gathered too; they are filtered out when the map is read.
            var centres = new List<string>();

            foreach (var s in surf)
            {
                if (!centres.Contains(s.CenterCode))
                {
                    centres.Add(s.CenterCode);
                }
            }
            foreach (var apt in apport)
            {
                if (!centres.Contains(apt.Papport.CODCEN_CN))
                {
                    centres.Add(apt.Papport.CODCEN_CN);
                }
            }

            // The map resolves a centre code to the code of its press, which becomes both the key
            // and the Harvester value of each ExecutionInfo in this report.
            var centreMap = await centreManager.GetAllCenterPressMap(dal.Dal, centres);

            // Same pairing of duties and surfaces as for harvesters, but each surface is assigned
            // to the press of its centre; surfaces without a centre, or whose centre maps to an
            // empty press code, are skipped.
            foreach (var d in droitsVendange)
            {
                foreach (var s in surf.FindAll(x => x.ThirdCode == d.Third && x.CommitmentRule == d.CommitmentRule))
                {
                    if (!string.IsNullOrEmpty(s.CenterCode))
                    {
                        // The surface's centre code was collected into centres above, so it was
                        // part of the mapping request.
                        var codePressoirCentre = centreMap[s.CenterCode];
                        if (!string.IsNullOrEmpty(codePressoirCentre))
                        {
                            ExecutionInfo real;
                            // Entries are keyed by press code, so all harvesters working through
                            // centres of one press are merged into a single ExecutionInfo.
                            if (!dictRealise.TryGetValue(codePressoirCentre, out real))
                            {
                                real = new ExecutionInfo();
                                real.Details = new List<ExecutionDetailsInfo>();
                                real.Total = new List<ExecutionTotalInfo>();
                                real.Harvester = codePressoirCentre;
                                dictRealise.Add(codePressoirCentre, real);
                            }
                            // The key has no centre field here, and Harvester holds the press
                            // code. Details from different harvesters that share contract,
                            // company, variety, town and ranking are therefore combined.
                            var detail = real.Details.FirstOrDefault(dtl => dtl.Year == s.Year
                                                                    && d.Contract.Company == dtl.PaymentCompany
                                                                    && codePressoirCentre == dtl.Harvester
                                                                    && d.Contract.Number == dtl.ContractNumber
                                                                    && d.Contract.Index == dtl.ContractIndex
                                                                    && d.Ranking == dtl.Ranking
                                                                    && s.GrapeVariety == dtl.GrapeVariety
                                                                    && s.Town == dtl.Town
                                                                    && dtl.Type == "PES"
                                                                    && dtl.Article == articleDefaut.Code);
                            // Built as in the harvester report, except that Center is not set on
                            // the new detail.
                            if (detail == null)
                            {
                                detail = new ExecutionDetailsInfo();
                                detail.Year = s.Year;
                                detail.Harvester = codePressoirCentre;
                                detail.GrapeVarietyLabel = s.GrapeVarietyLabel;
                                detail.GrapeVariety = s.GrapeVariety;
                                detail.TownLabel = s.TownName;
                                detail.Town = s.Town;
                                detail.Article = articleDefaut.Code;
                                detail.Unit = articleDefaut.Unit;
                                detail.Type = "PES";
                                detail.PaymentCompany = d.Contract.Company;
                                detail.ContractNumber = d.Contract.Number;
                                detail.ContractIndex = d.Contract.Index;
                                detail.Ranking = d.Ranking;
                                real.Details.Add(detail);
                            }
                            detail.Area += s.WorkedArea;
                            // Same proportional split and per-surface rounding as in the harvester
                            // report.
                            var quantite = Math.Round(d.TotalKilos * s.WorkedArea / d.TotalArea);
                            detail.CalculatedQuantity += quantite;

                            real.Area += s.WorkedArea;
                            real.TotalKilos += quantite;
                            real.TotalSurface += s.WorkedArea;
                        }
                    }
                }
            }

            /* Apports réalises */
            foreach (var a in apport)
            {
                // Delivery pass for presses: "REB" lines are skipped. A delivery counts only when
                // its centre maps to a non-empty press code that already has an entry from the
                // surface pass.
                if (a.Papport.TYPLIG_PP != "REB")
                {
                    if (!string.IsNullOrEmpty(a.Papport.CODCEN_CN))
                    {
                        var codePressoirCentre = centreMap[a.Papport.CODCEN_CN];
                        ExecutionInfo real;
                        if (!string.IsNullOrEmpty(codePressoirCentre) && dictRealise.TryGetValue(codePressoirCentre, out real))
                        {
                            // Matched on the same fields as the surface details, plus the
                            // delivery's own type and article code, so only "PES" lines with the
                            // default article can join a calculated detail.
                            var detail = real.Details.FirstOrDefault(d => d.Year == a.Papport.ANNEEV_XX &&
                                                                    a.Papport.SOCIET_TT == d.PaymentCompany &&
                                                                    codePressoirCentre == d.Harvester &&
                                                                    a.Papport.NUMCTT_TT == d.ContractNumber &&
                                                                    a.Papport.INDCTT_TT == d.ContractIndex &&
                                                                    a.Papport.CODART_AR == d.Article &&
                                                                    a.Papport.PSAPPL_PP == d.Ranking &&
                                                                    a.Papport.PSCEPA_PP == d.GrapeVariety &&
                                                                    a.Papport.SDCOMM_PP == d.Town &&
                                                                    a.Papport.TYPLIG_PP == d.Type);

                            if (detail != null)
                            {
                                detail.ExecutedQuantity += a.Papport.QUANTI_PP;
                            }
                            else
                            {
                                detail = new ExecutionDetailsInfo();
                                detail.Year = a.Papport.ANNEEV_XX;
                                detail.Harvester = codePressoirCentre;
                                // Here the labels hold the raw grape variety and town codes; the
                                // press report does no label lookup.
                                detail.GrapeVarietyLabel = a.Papport.PSCEPA_PP;
                                detail.GrapeVariety = a.Papport.PSCEPA_PP;
                                detail.TownLabel = a.Papport.SDCOMM_PP;
                                detail.Town = a.Papport.SDCOMM_PP;
                                // As for harvesters, delivery-only details carry no area.
                                detail.Area = 0; // On ne peut pas faire la somme des surfaces
                                detail.Article = a.Article.CODART_AR;
                                detail.Unit = a.Article.CODUNI_UF;
                                detail.Type = a.Papport.TYPLIG_PP;
                                detail.PaymentCompany = a.Papport.SOCIET_TT;
                                detail.ContractNumber = a.Papport.NUMCTT_TT;
                                detail.ContractIndex = a.Papport.INDCTT_TT;
                                detail.Ranking = a.Papport.PSAPPL_PP;
                                detail.ExecutedQuantity += a.Papport.QUANTI_PP;
                                real.Details.Add(detail);
                            }
                        }
                    }
                }//On ne prend pas en compte les vins de rebêche car ce sont des écoulements et pas du vendangé
            }

            var realise = new List<ExecutionInfo>(dictRealise.Values);
            await PopulateRegion(realise);
            ComputeTotalisation(realise);
            return realise;
        }

        /// <summary>
        /// Loads the default article through the article consolidation manager and maps it to
        /// ArticleInfo. Its Code and Unit stamp every calculated detail, and each builder calls
        /// this once per request.
        /// </summary>
        private async Task<ArticleInfo> GetArticleDefaut()
        {
            return MapperFacade.Map<Data.Entities.Model.particl, ArticleInfo>(await ManagerFactory.GetManager<IArticleConsolidationManager>().GetDefaultArticle(dal.Dal), null);
        }


        /// <summary>
        /// Méthode presente pour les tests
        /// </summary>
        /// <param name="id">Id du pressoir</param>
        /// <param name="annee">L'année de réalisé</param>
        /// <returns>Retour toutes les réalisées gérés par le pressoir pour l'année donnée.</returns>
        [HttpGet]
        [Route("realise/pressoir/{id}/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If press center is not authorized to current user")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", type: typeof(BusinessError))]
        public async Task<IList<ExecutionInfo>> GetPressExecution(string id, string annee)
        {
            // Access to the press centre id is checked before any data is read; the builder then
            // receives a one-element list.
            var userContext = UserHelper.CreateUserContext();
            await new DataAccessHelper(dal.Dal, userContext).CheckPressCenterAuthorized(id);
            List<string> ids = new List<string> { id };
            return await GetRealisesPressoir(ids, annee);
        }


        /// <summary>
        /// Méthode presente pour les tests
        /// </summary>
        /// <param name="id">Id du livreur</param>
        /// <param name="annee">L'année de réalisé</param>
        /// <param name="detailCentre">Indique si les resultats doivent être detaillé par centre</param>
        /// <returns>Retour toutes les réalisées du livreur pour l'année donnée.</returns>
        [HttpGet]
        [Route("realise/livreur/{id}/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If harvester is not authorized to current user")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", type: typeof(BusinessError))]
        public async Task<IList<ExecutionInfo>> GetHarvesterExecution(string id, string annee, [FromQuery]bool detailCentre = false)
        {
            var userContext = UserHelper.CreateUserContext();
            // Same pattern as the press endpoint, with the third-code check; detailCentre comes
            // from the query string and defaults to false.
            await new DataAccessHelper(dal.Dal, userContext).CheckThirdAuthorized(id);
            List<string> ids = new List<string> { id };
            return await GetRealisesLivreur(ids, annee, detailCentre);
        }

        /// <summary>
        /// Recherche des réalisés de livreurs par filtres
        /// </summary>
        /// <param name="filter">Critère de recherche</param>
        /// <returns>Retour les recherches englobant les critères fournie.</returns>
        [HttpPost]
        [Route("realise/find/livreur/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", type: typeof(BusinessError))]
        public async Task<IList<ExecutionInfo>> FindHarvesterExecution(HarvesterExecutionFilter filter)
        {
            // The filter's harvester list, year and DetailCenter flag go directly to the harvester
            // builder.
            return await GetRealisesLivreur(filter.Harvesters, filter.Year, filter.DetailCenter);
        }

        /// <summary>
        /// Recherche des réalisés de pressoirs par filtres
        /// </summary>
        /// <param name="filter">Critère de recherche</param>
        /// <returns>Retour les recherches englobant les critères fournie.</returns>
        [HttpPost]
        [Route("realise/find/pressoir/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", type: typeof(BusinessError))]
        public async Task<IList<ExecutionInfo>> FindPressExecution(ExecutionFilters filter)
        {
            // For presses the filter's Harvesters list is passed as the press ids, together with
            // the year; the builder's options parameter keeps its default.
            return await GetRealisesPressoir(filter.Harvesters, filter.Year);
        }

    }
}
