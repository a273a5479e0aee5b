/*
 * Imports a batch of submitted deliveries for one client. It first resolves the client's reception
 * configuration code, then handles each delivery in turn: it validates the delivery, deals with
 * earlier imports that share its identifier according to a parameter, reorders its positional
 * arrays, translates its external codes into internal ones, fills in an article code and stores it
 * as an imported delivery record. All database access goes through the data-access object given to
 * the constructor and managers obtained from ManagerFactory. The reception code found at the start
 * selects both the reordering rows and the code translation rows. A validation failure or a
 * missing configuration raises an exception that stops the import.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Deliveries;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping.Deliveries;
using CalreRex.Info.Model.Deliveries;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Deliveries
{
    /// <summary>
    /// Holds no state besides the data-access object; the helpers change the delivery objects
    /// passed to them in place rather than returning copies.
    /// </summary>
    public class DeliveriesImporter
    {
        /// <summary>
        /// Passed to every manager call and to the two validators that take it.
        /// </summary>
        private ILanteNiaDal dal;

        public DeliveriesImporter(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        public async Task Create(System.Collections.Generic.IList<SubmitedDeliveryInfo> apports, ClientIdentifierInfo clientId,
            Data.Base.Model.UserContext userContext)
        {
            // Runs once, before the loop, so an invalid client identifier or a client with no
            // reception configuration fails before any delivery is checked or written.
            string targetedCodrec = await CheckIfClientParametersExist(clientId);

            foreach (SubmitedDeliveryInfo apport in apports)
            {
                // The submitted delivery is checked before any duplicate is deleted, so an invalid
                // delivery leaves earlier imports untouched.
                await Validate(apport);

                IImportedDeliveryManager managerImp = ManagerFactory.GetManager<IImportedDeliveryManager>();
                // The duplicate policy is read again for each delivery; a missing parameter or an
                // empty value falls back to IGN.
                ppargen parDoublon = await ManagerFactory.GetManager<IParameterManager>().GetParameter(dal, "APPT_IMPO_GSTDBL");

                string gestionDoublon = "";
                if(parDoublon != null)
                {
                    gestionDoublon = parDoublon.VALEUR_PG;
                }
                if(string.IsNullOrEmpty(gestionDoublon))
                {
                    gestionDoublon = "IGN";
                }

                // Duplicates are earlier imported records with the same identifier; under RNV only
                // those with VALIDE_XX false are searched, so earlier imports with VALIDE_XX true
                // are neither reported nor deleted.
                FindOptions findOptions = new FindOptions();
                findOptions.AddCriterion(Criteria.Equals("IDTORG_PP", apport.Identifier));
                if(gestionDoublon == "RNV")
                {
                    findOptions.AddCriterion(Criteria.Equals("VALIDE_XX", false));
                }

                System.Collections.Generic.IList<papximp> doublons = await managerImp.GetAllAsync(dal, findOptions);
                // IGN stops the whole import on the first duplicate, after deliveries handled
                // earlier in this loop have already been passed to CreateAsync. Any other policy
                // deletes the records found, and REM also deletes the deliveries they refer to
                // through IDTAPP_PP.
                if(doublons.Count > 0)
                {
                    if(gestionDoublon == "IGN")
                    {
                        throw new BriroDor.Base.DataException("Detection d'un doublon. Arret de l'importation.");
                    }
                    else
                    {
                        managerImp.DeleteAll(dal, doublons);
                        if (gestionDoublon == "REM")
                        {
                            await DeleteRelatedApports(doublons);
                        }
                    }
                }

                // Reordering must happen before the mapping below, since the mapped record is
                // built from the submitted arrays as they stand at that point.
                System.Collections.Generic.IList<papxrpt> reponseApport = await ManagerFactory.GetManager<ICorrespondenceDeliveryReceptionManager>()
                    .GetCorrespondanceReceptionApports(dal, targetedCodrec);
                ApplyPapxrpt(reponseApport, apport);

                // Translation rewrites InternalCode fields of the submitted delivery in place, so
                // it too has to run before mapping.
                System.Collections.Generic.IList<papxrcd> correspondances = await ManagerFactory.GetManager<ITranscodingDeliveryReceptionManager>()
                    .GetTranscoding(dal, targetedCodrec);
                await ApplyPapxrcd(correspondances, userContext, apport);

                ImportedDeliveryInfo apportImporteInfo = MapperFacade.Map<SubmitedDeliveryInfo, ImportedDeliveryInfo>(apport);
                // Every imported record gets a fresh identifier from IdGen and is marked active,
                // whatever the submitted delivery held.
                apportImporteInfo.Identifier = IdGen.GetId();
                apportImporteInfo.ActiveData = true;
                // Article consolidation runs on the mapped record, after reordering and
                // translation, and the finished record is validated again before it is stored.
                apportImporteInfo.Article = await ConsoliderArticle(apportImporteInfo);
                await Validate(apportImporteInfo);

                papximp apportImporteData = MapperFacade.Map<ImportedDeliveryInfo, papximp>(apportImporteInfo);
                await managerImp.CreateAsync(dal, apportImporteData);
            }
        }

        /// <summary>
        /// For each removed duplicate, deletes the deliveries whose IDENTI_PP equals the
        /// duplicate's IDTAPP_PP.
        /// </summary>
        private async Task DeleteRelatedApports(System.Collections.Generic.IList<papximp> apports)
        {
            foreach (papximp apport in apports)
            {
                IDeliveryManager managerApp = ManagerFactory.GetManager<IDeliveryManager>();
                FindOptions findOptions = new FindOptions();
                findOptions.AddCriterion(Criteria.Equals("IDENTI_PP", apport.IDTAPP_PP));
                await managerApp.DeleteAllAsync(dal, findOptions);
            }
        }

        /// <summary>
        /// Validates the identifier, looks up reception configurations by its Ident and returns the
        /// CODREC_RA of the first one, ignoring any others; throws DataException when none exist.
        /// </summary>
        private async Task<string> CheckIfClientParametersExist(ClientIdentifierInfo clientId)
        {
            await Validate(clientId);
            System.Collections.Generic.IList<papxrec> receptions = await ManagerFactory.GetManager<IDeliveryReceptionManager>().GetReceptionByIdtEmt(dal, clientId.Ident);
            if (receptions.Count == 0)
            {
                throw new BriroDor.Base.DataException("La configuration de reception pour l'emetteur specifie est introuvable.");
            }

            return receptions.First().CODREC_RA;
        }

        /// <summary>
        /// Fills a fresh ValidationResult and throws DataValidationException carrying the whole
        /// result as soon as it holds any error, so the caller only continues with a valid record.
        /// </summary>
        private async Task Validate(ImportedDeliveryInfo apportImporteInfo)
        {
            ImportedDeliveryValidator validatorImporteApport = new ImportedDeliveryValidator(dal);
            ValidationResult validationResult = new ValidationResult();
            await validatorImporteApport.Validate(apportImporteInfo, validationResult);
            if (!validationResult.IsValid)
            {
                throw new DataValidationException(validationResult);
            }
        }

        /// <summary>
        /// Same pattern for the submitted delivery, with a validator that is given the data-access
        /// object.
        /// </summary>
        private async Task Validate(SubmitedDeliveryInfo apportSubmitInfo)
        {
            SubmitedDeliveryInfoValidator validatorApportAsubmettre = new SubmitedDeliveryInfoValidator(dal);
            ValidationResult validationResult = new ValidationResult();
            await validatorApportAsubmettre.Validate(apportSubmitInfo, validationResult);
            if (!validationResult.IsValid)
            {
                throw new DataValidationException(validationResult);
            }
        }

        /// <summary>
        /// Same pattern for the client identifier; this validator is built without the data-access
        /// object.
        /// </summary>
        private async Task Validate(ClientIdentifierInfo clientIdentifierInfo)
        {
            ClientIdentifierValidator validatorClientIdentifier = new ClientIdentifierValidator();
            ValidationResult validationResult = new ValidationResult();
            await validatorClientIdentifier.Validate(clientIdentifierInfo, validationResult);
            
            if (!validationResult.IsValid)
            {
                throw new DataValidationException(validationResult);
            }
        }

        /// <summary>
        /// Each positional array is reordered with the rows of its own data type: SDPRT for the
        /// duty surface custom data, SCPRT for the harvest surface custom data, and PART, VCRQ and
        /// QTEC for the delivery's own custom data, criteria and additional quantities. Surface
        /// arrays are skipped when the surface is absent.
        /// </summary>
        private void ApplyPapxrpt(System.Collections.Generic.IList<papxrpt> listPapxrpt, SubmitedDeliveryInfo apport)
        {
            if (apport.DutySurface != null)
            {
                apport.DutySurface.CustomData = ReorderArray<string>(listPapxrpt, "SDPRT", apport.DutySurface.CustomData);
            }
            if (apport.HarvestSurface != null)
            {
                apport.HarvestSurface.CustomData = ReorderArray<string>(listPapxrpt, "SCPRT", apport.HarvestSurface.CustomData);
            }

            apport.CustomData = ReorderArray<string>(listPapxrpt, "PART", apport.CustomData);
            apport.Criteria = ReorderArray<string>(listPapxrpt, "VCRQ", apport.Criteria);
            apport.AdditionalQuantities = ReorderArray<double?>(listPapxrpt, "QTEC", apport.AdditionalQuantities);
        }

        /// <summary>
        /// Builds a new array of the same length, using 1-based positions from the rows: each row
        /// copies the element at NUMREC_RP into slot NUMEMT_RP. Example: rows (NUMREC_RP 2,
        /// NUMEMT_RP 1) and (NUMREC_RP 1, NUMEMT_RP 3) on ["a","b","c"] give ["b", null, "a"].
        /// Slots that no row fills keep the default value, and a position outside 1 to Length
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static T[] ReorderArray<T>(System.Collections.Generic.IList<papxrpt> listPapxrpt, string dataType, T[] target)
        {
            T[] reponseArray = new T[target.Length];

            foreach (papxrpt c in listPapxrpt.Where(x => x.TYPDON_RP == dataType))
            {
                reponseArray[c.NUMEMT_RP - 1] = target[c.NUMREC_RP - 1];
            }

            return reponseArray;
        }

        /// <summary>
        /// Each translation row acts, according to its TYPDON_RC, on every field of that kind in
        /// the delivery. Rows of the same type run in list order, and each one reads the
        /// InternalCode left by the previous one, so the last row decides the result. Unrecognised
        /// types are ignored.
        /// </summary>
        private async Task ApplyPapxrcd(System.Collections.Generic.IList<papxrcd> listPapxrcd, Data.Base.Model.UserContext userContext, SubmitedDeliveryInfo apport)
        {
            foreach (papxrcd correspondence in listPapxrcd)
            {
                switch (correspondence.TYPDON_RC) 
                {
                    case "CEPAGE":
                        // Weighing and batch data are used without a null check; the two surfaces
                        // are translated only when present.
                        apport.WeighingData.GrapeVariety.InternalCode = await ApplyCorrespondenceCepage(correspondence, apport.WeighingData.GrapeVariety);
                        apport.BatchData.GrapeVariety.InternalCode = await ApplyCorrespondenceCepage(correspondence, apport.BatchData.GrapeVariety);
                        if (apport.HarvestSurface != null)
                        {
                            apport.HarvestSurface.GrapeVariety.InternalCode = await ApplyCorrespondenceCepage(correspondence, apport.HarvestSurface.GrapeVariety);
                        }

                        if (apport.DutySurface != null)
                        {
                            apport.DutySurface.GrapeVariety.InternalCode = await ApplyCorrespondenceCepage(correspondence, apport.DutySurface.GrapeVariety);
                        }
                        break;

                    case "COMMUN":
                        if (apport.HarvestSurface != null)
                        {
                            apport.HarvestSurface.Town.InternalCode = await ApplyCorrespondenceCommune(correspondence, apport.HarvestSurface.Town);
                        }

                        if (apport.DutySurface != null)
                        {
                            apport.DutySurface.Town.InternalCode = await ApplyCorrespondenceCommune(correspondence, apport.DutySurface.Town);
                        }
                        break;

                    case "PROREC":
                        apport.WeighingData.Product.InternalCode = await ApplyCorrespondenceProduit(correspondence, apport.WeighingData.Product);
                        apport.BatchData.Product.InternalCode = await ApplyCorrespondenceProduit(correspondence, apport.BatchData.Product);
                        apport.DeclarativeData.Product.InternalCode = await ApplyCorrespondenceProduit(correspondence, apport.DeclarativeData.Product);
                        break;

                    case "CENTRE":
                        apport.Center.InternalCode = await ApplyCorrespondenceCentre(correspondence, apport.Center);
                        break;

                    case "TIERSP":
                        // TIERSP rows translate the harvester and the sharing thirds of both
                        // surfaces with the harvester lookup, and the weighing recipient with the
                        // recipient lookup.
                        apport.Harvester.InternalCode = await ApplyCorrespondenceLivreur(correspondence, apport.Harvester, userContext);
                        if (apport.HarvestSurface != null && apport.HarvestSurface.SharingThird != null)
                        {
                            apport.HarvestSurface.SharingThird.InternalCode = await ApplyCorrespondenceLivreur(correspondence, apport.HarvestSurface.SharingThird, userContext);
                        }
                        if (apport.DutySurface != null && apport.DutySurface.SharingThird != null)
                        {
                            apport.DutySurface.SharingThird.InternalCode = await ApplyCorrespondenceLivreur(correspondence, apport.DutySurface.SharingThird, userContext);
                        }

                        apport.WeighingData.Recipient.InternalCode = await ApplyCorrespondenceDestinataire(correspondence, apport.WeighingData.Recipient, userContext);
                        break;

                    case "APPELL":
                        // The line type decides which kind of ranking the implicit lookup searches
                        // for.
                        apport.WeighingData.Ranking.InternalCode = await ApplyCorrespondenceClassement(correspondence, apport.WeighingData.Ranking, apport.LineType.Value);
                        break;

                    // LIESTK rows are accepted but change nothing.
                    case "LIESTK":
                        break;

                    case "REGION":
                        // handled below
                        break;
                }
            }

            // The region is set after the loop because it needs the duty surface's grape variety
            // and town codes as left by their CEPAGE and COMMUN rows; with no duty surface, Region
            // stays as submitted. Each REGION row overwrites Region, so the last one wins.
            if (apport.DutySurface != null)
            {
                foreach (papxrcd correspondence in listPapxrcd.Where(x => x.TYPDON_RC == "REGION"))
                {
                    apport.Region = await ApplyCorrespondenceRegion(correspondence, apport.DutySurface.GrapeVariety.InternalCode, apport.DutySurface.Town.InternalCode);
                }
            }
        }

        /// <summary>
        /// Appliquer la correspondance pour un classement (appellation)
        /// </summary>
        /// <param name="correspondance"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceClassement(papxrcd correspondance,
            DeliveryWeighingData.RankingIdentifier ranking, DeliveryLineType typeLigne)
        {
            // correspondance explicite
            string retour = ApplyCorrespondence(correspondance, ranking.InternalCode);
            // An explicit pair match returns at once and skips the database lookup.
            if (retour != null)
            {
                return retour;
            }

            // correspondance implicite
            IRankingManager manager = ManagerFactory.GetManager<IRankingManager>();
            RankingFilter rankingFilter = new RankingFilter();
            // Rebeche lines always look up the rebeche ranking. Other lines use the Plc flag to
            // choose between a reserve ranking of the given reserve type and a plain appellation.
            if (typeLigne == DeliveryLineType.Rebeche)
            {                
                rankingFilter.Classement = RankingFilter.TypeClassement.Rebeches;
            }
            else
            {
                if (ranking.Plc)
                {
                    rankingFilter.Classement = RankingFilter.TypeClassement.PLC;
                    rankingFilter.ReserveTypeApport = ranking.Reserve;
                }
                else
                {
                    // No grade: the manager then applies no grade filter.
                    rankingFilter.Classement = null;
                }
            }
            // The first ranking returned supplies the code; when none fits, null is returned and
            // the weighing ranking's InternalCode becomes null.
            System.Collections.Generic.IList<pappell> rankings = await manager.GetRankings(dal, rankingFilter);
            if (rankings != null && rankings.Count > 0)
            {
                return rankings.First().CODAPP_AP;
            }

            return null;
        }

        /// <summary>
        /// Appliquer la correspondance pour un destinataire
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="recipient"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceDestinataire(papxrcd correspondance,
            DeliveryWeighingData.RecipientIdentifier recipient, Data.Base.Model.UserContext userContext)
        {
            // recherche par correspondance implicite

            // recherche parmi le référentiel des tiers spécialisé
            IRecipientManager manager = ManagerFactory.GetManager<IRecipientManager>();
            // Lookup order: first the recipient register filtered by CAF type when one is given
            // and by buying type, then the row's explicit pairs, then the general third register
            // by the current internal code. The filter carries no code of the recipient itself, so
            // the first recipient of the matching types is taken.
            ThirdFilter recipientFilter = new ThirdFilter();
            if (recipient.CafType != null)
            {
                // Both types are converted through their names, so each name must exist in the
                // matching ThirdFilter enum.
                recipientFilter.CAF = Id.Common.Tools.EnumHelper.ToEnum<ThirdFilter.TypeCaf>(recipient.CafType.ToString());
            }
            recipientFilter.Buyer = Id.Common.Tools.EnumHelper.ToEnum<ThirdFilter.BuyerType>(recipient.BuyingType.ToString());

            System.Collections.Generic.IList<ptiersp> recipients = await manager.GetRecipients(
                dal, 
                CompanyTypeFilter.ManagementCompany, 
                userContext,
                recipientFilter);
            if (recipients != null && recipients.Count > 0)
            {
                return recipients.First().CODTIE_TI;
            }

            // correspondance explicite
            string retour = ApplyCorrespondence(correspondance, recipient.InternalCode);
            if (retour != null)
            {
                return retour;
            }

            // recherche parmi le référentiel général des tiers
            return (await manager.GetByCode(dal, new ThirdPk { Code = recipient.InternalCode }).GetObjectAsync())?.CODTIE_TI;
        }

        /// <summary>
        /// Appliquer la correspondance pour un livreur
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="harvester"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceLivreur(papxrcd correspondance,
            HarvesterIdentifier harvester, Data.Base.Model.UserContext userContext)
        {
            // recherche par correspondance implicite

            // recherche parmi le référentiel des tiers spécialisé
            IHarvesterManager manager = ManagerFactory.GetManager<IHarvesterManager>();
            // The implicit search matches on the harvester's reference number, and the first third
            // party found wins over any explicit pair.
            ThirdFilter sharingPartnerFilter = new ThirdFilter
            {
                CivcNumber = harvester.ReferenceNumber,
            };

            System.Collections.Generic.IList<ptiersp> harvesters = await manager.GetHarvesters(
                dal,
                CompanyTypeFilter.ManagementCompany,
                userContext,
                sharingPartnerFilter);
            if (harvesters != null && harvesters.Count > 0)
            {
                return harvesters.First().CODTIE_TI;
            }

            // correspondance explicite
            string retour = ApplyCorrespondence(correspondance, harvester.InternalCode);
            if (retour != null)
            {
                return retour;
            }

            // recherche parmi le référentiel général des tiers
            return (await manager.GetByCode(dal, new ThirdPk { Code = harvester.InternalCode }).GetObjectAsync())?.CODTIE_TI;
        }
        /// <summary>
        /// Appliquer la correspondance pour un centre
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceCentre(papxrcd correspondance, CenterIdentifier center)
        {
            ICenterManager manager = ManagerFactory.GetManager<ICenterManager>();

            // recherche par correspondance implicite
            FindOptions findOptions = new FindOptions();
            // The implicit search matches NOCIVC_XX against the center's reference number, and the
            // first center found wins over any explicit pair.
            findOptions.AddCriterion(Criteria.Equals("NOCIVC_XX", center.ReferenceNumber));
            System.Collections.Generic.IList<pcentre> centers = await manager.GetAllAsync(dal, findOptions);
            if (centers != null && centers.Count > 0)
            {
                return centers.First().CODCEN_CN;
            }

            // correspondance explicite
            string retour = ApplyCorrespondence(correspondance, center.InternalCode);
            if (retour != null)
            {
                return retour;
            }

            // Last resort: the current internal code is looked up as a center code, and the result
            // is null when no center has it.
            return (await manager.GetByCode(dal, new CenterPk {Code = center.InternalCode}).GetObjectAsync())?.CODCEN_CN;
        }

        /// <summary>
        /// Appliquer la correspondance pour un cépage
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="grapeVariety"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceCepage(papxrcd correspondance,
            GrapeIdentifier grapeVariety)
        {
            IGrapeVarietyManager manager = ManagerFactory.GetManager<IGrapeVarietyManager>();

            // recherche par correspondance implicite
            FindOptions findOptions = new FindOptions();
            // The implicit search matches NOREFT_XX against the variety's OnivinsNumber, and the
            // first variety found wins over any explicit pair.
            findOptions.AddCriterion(Criteria.Equals("NOREFT_XX", grapeVariety.OnivinsNumber));
            System.Collections.Generic.IList<pcepage> grapeVarieties = await manager.GetAllAsync(
                dal, findOptions);
            if (grapeVarieties != null && grapeVarieties.Count > 0)
            {
                return grapeVarieties.First().CODCEP_CE;
            }

            // correspondance explicite
            string retour = ApplyCorrespondence(correspondance, grapeVariety.InternalCode);
            if (retour != null)
            {
                return retour;
            }

            // Null when the internal code is not a known grape variety.
            return (await manager.GetByCode(dal, new GrapeVarietyPk { Code = grapeVariety.InternalCode }).GetObjectAsync())
                ?.CODCEP_CE;
        }

        /// <summary>
        /// Appliquer la correspondance pour une commune
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="town"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceCommune(papxrcd correspondance,
            TownIdentifier town)
        {
            // correspondance explicite
            string retour = ApplyCorrespondence(correspondance, town.InternalCode);
            // Towns have no implicit lookup: an explicit pair is used when one matches, otherwise
            // the current code is kept only if the town register knows it, and becomes null if
            // not.
            if (retour != null)
            {
                return retour;
            }

            ITownManager manager = ManagerFactory.GetManager<ITownManager>();
            return (await manager.GetByCode(dal, new TownPk { Code = town.InternalCode }).GetObjectAsync())?.CODCOM_CO;
        }

        /// <summary>
        /// Appliquer la correspondance pour un produit
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceProduit(papxrcd correspondance,
            ProductIdentifier product)
        {
            // correspondance explicite
            string retour = ApplyCorrespondence(correspondance, product.InternalCode);
            // Products follow the same two steps as towns and return the CODDEN_DM of the product
            // found, or null.
            if (retour != null)
            {
                return retour;
            }

            IProductManager manager = ManagerFactory.GetManager<IProductManager>();
            return (await manager.GetByCode(dal, new ProductPk { Code = product.InternalCode }).GetObjectAsync())?.CODDEN_DM;
        }

        /// <summary>
        /// Appliquer la correspondance pour une région
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="grapeVariety"></param>
        /// <param name="town"></param>
        /// <returns></returns>
        private async Task<string> ApplyCorrespondenceRegion(papxrcd correspondance,
            string grapeVariety, string town)
        {
            // The default region is looked up from the translated town and grape variety codes;
            // the result is null when there is none.
            pregion reponseRegion = await ManagerFactory.GetManager<ITownManager>().GetDefaultRegion(dal, town, grapeVariety);

            if (reponseRegion != null)
            {
                return reponseRegion.CODREG_RE;
            }
            
            return null;
        }

        /// <summary>
        /// Appliquer la correspondance de base
        /// </summary>
        /// <param name="correspondance"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private string ApplyCorrespondence(papxrcd correspondance, string data)
        {
            // A row holds two pairs, and the first pair is checked first, so when both emitter
            // codes equal the data the C01 result wins. Example: C01EMT_RC "A" to C01REC_RC "X"
            // and C02EMT_RC "B" to C02REC_RC "Y" give "Y" for "B" and null for "C", and the caller
            // then falls back to its next step. String equality here is case-sensitive, and two
            // nulls compare equal.
            if (data == correspondance.C01EMT_RC)
            {
                return correspondance.C01REC_RC;
            }
            else if (data == correspondance.C02EMT_RC)
            {
                return correspondance.C02REC_RC;
            }
            return null;
        }

        private async Task<string> ConsoliderArticle(ImportedDeliveryInfo apport)
        {
            // A null article becomes an empty string, so when no rule matches the result is "" and
            // not null.
            string codeArticleConsolide = apport.Article ?? "";

            // Rules are tried only when no article was submitted. Otherwise the submitted article is
            // returned.
            if(string.IsNullOrEmpty(apport.Article))
            {
                IArticleConsolidationManager articleRuleManager = ManagerFactory.GetManager<IArticleConsolidationManager>();

                FindOptions findOptions = new FindOptions();
                // The rules are read ordered by ORDCON_OA, and since the first matching rule wins,
                // this order sets their priority.
                findOptions.AddToOrderBy(new SortInstruction("ORDCON_OA", true));
                System.Collections.Generic.IList<pappoar> articleRuleList = await articleRuleManager.GetAllAsync(dal, findOptions);

                System.Collections.Generic.List<ArticleConsolidationInfo> ArticleConsolidationList = new System.Collections.Generic.List<ArticleConsolidationInfo>();
                foreach (pappoar articleRule in articleRuleList)
                {
                    ArticleConsolidationInfo ArticleConsolidationInfo = (new ArticleConsolidationDataToInfo()).Transform(articleRule);
                    ArticleConsolidationList.Add(ArticleConsolidationInfo);
                }
                // The delivery's values that the rules are compared against, gathered once.
                ArticleConsolidationInfo apportValues = new ArticleConsolidationInfo()
                {
                    WeighedGrapeVariety = apport.WeighedGrapeVariety,
                    Ranking = apport.WeighedRanking,
                    Recipient = apport.WeighedRecipient,
                    DeclarationProduct = apport.DeclarationProduct,
                    BatchProduct = apport.BatchProduct,
                    WeighedProduct = apport.WeighedProduct,
                    DutySurfaceTown = apport.DutySurfaceTown,
                };

                foreach (ArticleConsolidationInfo rule in ArticleConsolidationList)
                {
                    // An empty rule field acts as a wildcard, while a filled one must equal the
                    // delivery's value exactly. Example: a rule with only Ranking "R1" set matches
                    // every delivery whose weighed ranking is "R1", and a rule with all fields
                    // empty matches any delivery.
                    bool ruleMatch = true;
                    if (!string.IsNullOrEmpty(rule.WeighedGrapeVariety) && rule.WeighedGrapeVariety != apportValues.WeighedGrapeVariety)
                    {
                        ruleMatch = false;
                    }
                    if (ruleMatch && !string.IsNullOrEmpty(rule.Ranking) && rule.Ranking != apportValues.Ranking)
                    {
                        ruleMatch = false;
                    }
                    if (ruleMatch && !string.IsNullOrEmpty(rule.Recipient) && rule.Recipient != apportValues.Recipient)
                    {
                        ruleMatch = false;
                    }
                    if (ruleMatch && !string.IsNullOrEmpty(rule.DeclarationProduct) && rule.DeclarationProduct != apportValues.DeclarationProduct)
                    {
                        ruleMatch = false;
                    }
                    if (ruleMatch && !string.IsNullOrEmpty(rule.BatchProduct) && rule.BatchProduct != apportValues.BatchProduct)
                    {
                        ruleMatch = false;
                    }
                    if (ruleMatch && !string.IsNullOrEmpty(rule.WeighedProduct) && rule.WeighedProduct != apportValues.WeighedProduct)
                    {
                        ruleMatch = false;
                    }
                    if (ruleMatch && !string.IsNullOrEmpty(rule.DutySurfaceTown) && rule.DutySurfaceTown != apportValues.DutySurfaceTown)
                    {
                        ruleMatch = false;
                    }

                    if (ruleMatch)
                    {
                        // The first matching rule ends the search, and its article is returned
                        // even if it is empty.
                        codeArticleConsolide = rule.Article;
                        break;
                    }
                }
            }

            return codeArticleConsolide;
        }
    }
}
