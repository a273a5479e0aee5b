/*
 * Reads shipping plans stored as movements through a caller-supplied data-access object, and works
 * out which path or site of a tanker's plans is currently active. Most public methods first build
 * a user context from the current login. When that user has a carrier code, tankers of another
 * carrier are refused with DataForbiddenException or left out of queries. GetActive loads the
 * plans dated yesterday to tomorrow through GetWithDetailFunction and orders them with SortByDate.
 * It then asks GetActiveWithInfos about each path and site in turn and returns the first hit.
 */
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Cistern;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Info.Mapping.ShippingPlan;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Model.ShippingPlan;
using Id.Cuverie.Model.Site;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;

namespace Id.Cuverie.Info.Business.ShippingPlan
{
    public class ShippingPlanHandler
    {
        /// <summary>
        /// Shared by every manager and worker call here; the handler never disposes it.
        /// </summary>
        private ILanteNiaDal dal;

        public ShippingPlanHandler(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Throws DataNotFoundException when no movement has this identifier; a carrier mismatch
        /// surfaces as DataForbiddenException before any mapping.
        /// </summary>
        public async Task<ShippingPlanEntInfo> GetShippingPlanEntInfo(string id)
        {
            var mngMouvement = ManagerFactory.GetManager<IMovementManager>();
            var mvt = await mngMouvement.GetByCode(this.dal, new MovementPk { Identifier = id }).GetObjectAsync();
            if (mvt == null)
                throw new DataNotFoundException("Aucun mouvement n'existe pour le code " + id);

            // The carrier check runs on the movement's tanker.
            var mouvementIsOk = await this.CheckContextualDeliveryCode(mvt.CODCIT_CI);
            if (!mouvementIsOk)
                return null;

            return MapperFacade.Map<mvtent, ShippingPlanEntInfo>(mvt);
        }

        /// <summary>
        /// Either returns true or throws. It passes when the user row is missing, when the user has
        /// no carrier code, or when the tanker has none. It throws DataForbiddenException when both
        /// codes are set and differ under ordinal comparison. Example: a user on T1 with a tanker
        /// on T2 throws; the same user with a tanker on T1 or with an empty code passes.
        /// </summary>
        private async Task<bool> CheckContextualDeliveryCode(string codeCiterne)
        {
            // Each call rebuilds the context from the current login, reading the user row through
            // the per-tenant cache in UserAccessRightsHelper, which reloads entries older than 900
            // seconds.
            var context = UserHelper.CreateUserContext();
            if (context.UserObject != null && !String.IsNullOrEmpty(context.UserObject.CODTRA_TR))
            {
                var mngCit = ManagerFactory.GetManager<ICisternManager>();
                var citerne = await mngCit.GetByCode(this.dal, new CisternPk { Code = codeCiterne }).GetObjectAsync();
                if (!String.IsNullOrEmpty(citerne.CODTRA_TR) && !String.Equals(citerne.CODTRA_TR, context.UserObject.CODTRA_TR))
                {
                    throw new DataForbiddenException("Le code transporteur de la citerne ne correspond pas au contexte d'exécution");
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null when the tanker has no plan in the window, or when no path or site of those
        /// plans has an event without a matching activity.
        /// </summary>
        public async Task<ShippingPlanActiveInfo> GetActive(string codeCiterne)
        {
            if (await CheckContextualDeliveryCode(codeCiterne))
            {
                CisternActivityFilterInfo filter = new CisternActivityFilterInfo();
                ShippingPlanFilterInfo filterPlan = new ShippingPlanFilterInfo();
                ShippingPlanActiveInfo activePlan = new ShippingPlanActiveInfo();

                DateTime today = DateTime.Now;

                //date pour fair le filtre dans un yesterday et tomorrow
                filterPlan.DateDebut = today.AddDays(-1).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                filterPlan.DateFin = today.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                filterPlan.CiterneId = codeCiterne;

                var plans = await GetWithDetailFunction(filterPlan);
                // Order matters because the loops below return on the first hit, so the earliest
                // start date, then the earliest start hour, wins.
                plans = SortByDate(plans);

                foreach (ShippingPlanInfo shippingPlan in plans)
                {
                    foreach (ShippingPathInfo item in shippingPlan.Trajets)
                    {
                        // Passed as the exclusion list, so paths consider events of every category
                        // except V, F and J, whereas the site check below includes only A and V.
                        IList<string> categories = new List<string>() { "V", "F", "J" };
                        var trajet = await GetActiveWithInfos(shippingPlan.Code, item.CodeTiers, item.TiersName, null, categories);
                        if (trajet != null)
                            return trajet;
                    }
                    if (shippingPlan.Site != null)
                    {
                        IList<string> categories = new List<string>() { "A", "V" };
                        var site = await GetActiveWithInfos(shippingPlan.Code, shippingPlan.Site.Code, shippingPlan.Site.Libelle, categories, null);
                        if (site != null)
                            return site;
                    }
                }
               
            }
            return null;
        }

        /// <summary>
        /// Binary insertion sort into a new list, ascending by DateDebut and then by HeureDebut
        /// using their CompareTo; the input list is left unchanged, and null or empty input gives
        /// an empty list. The window [min, max) over the result narrows around its midpoint until
        /// it is at most one wide. The item is then inserted before or after the midpoint item.
        /// </summary>
        private IList<ShippingPlanInfo> SortByDate(IList<ShippingPlanInfo> listToSort , Boolean sortASC = true)
        {
            IList<ShippingPlanInfo> result = new List<ShippingPlanInfo>();
            if (listToSort != null && listToSort.Count > 0)
            {
                result.Add(listToSort[0]);
                for (int i = 1; i < listToSort.Count; i++)
                {
                    Boolean isOk = false;
                    int minHaldeIndex = 0;
                    int maxHaldeIndex = result.Count;

                    while (!isOk)
                    {
#pragma warning disable S2184 // Math operands should be cast before assignment
                        // Example: inserting date 2 into [1, 3] first probes index 1; 3 is later,
                        // so max becomes 1. It then probes index 0 with a window of one; 2 is
                        // after 1, so it is inserted at 1, giving [1, 2, 3].
                        int haldeIndex = (maxHaldeIndex + minHaldeIndex) / 2;
#pragma warning restore S2184 // Math operands should be cast before assignment
                        int comparedDate = listToSort[i].DateDebut.CompareTo(result[haldeIndex].DateDebut);
                        int comparedHour = listToSort[i].HeureDebut.CompareTo(result[haldeIndex].HeureDebut);

                        if (!isOk && (maxHaldeIndex - minHaldeIndex) <= 1)
                        {
                            if (comparedDate < 0)
                                result.Insert(haldeIndex, listToSort[i]);
                            else if (comparedDate == 0)
                            {

                                // When date and hour are both equal, the item is inserted after
                                // the compared item.
                                if (comparedHour < 0)
                                    result.Insert(haldeIndex, listToSort[i]);
                                else
                                    result.Insert(haldeIndex + 1, listToSort[i]);
                            }
                            else
                                result.Insert(haldeIndex + 1, listToSort[i]);

                            isOk = true;
                        }

                        // The bounds also update on the step that inserted, but isOk then ends the
                        // loop.
                        if (comparedDate < 0)
                        {
                            maxHaldeIndex = haldeIndex;
                            continue;
                        }
                        else if(comparedDate == 0)
                        {

                            if (comparedHour < 0)
                            {
                                maxHaldeIndex = haldeIndex;
                                continue;
                            }
                            else
                            {
                                minHaldeIndex = haldeIndex;
                                continue;
                            }
                        }
                        else
                        {
                            minHaldeIndex = haldeIndex;
                            continue;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a result for the first event, in the order the event query returns them, whose
        /// code matches no activity of this plan and party; returns null when every event has a
        /// match. categories keeps only the listed categories and categorieExlues removes the
        /// listed ones; a null list leaves that filter unset.
        /// </summary>
        public async Task<ShippingPlanActiveInfo> GetActiveWithInfos(string codePlan, string codeTiers, string libTiers,
            IList<string> categories, IList<string> categorieExlues)
        {
            CisternActivityFilterInfo filter = new CisternActivityFilterInfo { CodePlan = codePlan, CodeTiers = codeTiers };
            // The event filter carries no plan or party, so the only link to the plan is the
            // activity lookup below.
            CisternEventFilterInfo filterEvents = new CisternEventFilterInfo { Actif=true, Type = "C"  };

            if(categories != null)
                filterEvents.Categories = categories;

            if (categorieExlues != null)
                filterEvents.CategoriesExclues = categorieExlues;

            ShippingPlanActiveInfo activePlan = new ShippingPlanActiveInfo();

            var mngCisternActivity = ManagerFactory.GetManager<ICisternActivityManager>();
            var mngEvens = ManagerFactory.GetManager<ICisternEventManager>();

            var options = (new CisternActivityWorker(this.dal)).CreateFindOptions(filter);
            var cisternActivitiesEnt = await mngCisternActivity.GetAllAsync(this.dal, options);
            var allActivities = cisternActivitiesEnt.MapList<mobcit, CisternActivityInfo>().ToList();

            var optionsEvents = (new CisternEventWorker()).CreateFindOptions(filterEvents);
            var evensEnt = await mngEvens.GetAllAsync(this.dal, optionsEvents);
            var events = evensEnt.MapList<mceven, CisternEventInfo>().ToList();

            foreach (CisternEventInfo eventInfo in events)
            {
                // Ordinal, case-sensitive match of each activity's EventCode against the event's
                // Code.
                var pos = allActivities.FindIndex(activity => activity.EventCode.Equals(eventInfo.Code, StringComparison.Ordinal));
                if (pos == -1)
                {
                    activePlan.Code = codePlan;
                    activePlan.TrajetActif = new ShippingPathActiveInfo() { ActiveEvent = eventInfo.Code, CodeTiers = codeTiers, TiersName = libTiers };

                    return activePlan;
                }
            }


            return null;
        }

        /// <summary>
        /// Loads plan details for the filter's dates, id and tanker, narrowed to the user's carrier
        /// code. Plans without movement lines are dropped; the rest are mapped and given their site
        /// detail.
        /// </summary>
        public async Task<IList<ShippingPlanInfo>> GetWithDetailFunction(ShippingPlanFilterInfo filter)
        {
            var context = UserHelper.CreateUserContext();

            var mvtManager = ManagerFactory.GetManager<IMovementManager>();
            // A null carrier code is passed when the user row is missing.
            var plans = await mvtManager.GetAllPlanDetails(this.dal, filter.DateDebut, filter.DateFin, filter.Id, filter.CiterneId, context.UserObject?.CODTRA_TR);

            IList<ShippingPlanInfo> ret = new List<ShippingPlanInfo>();

            var siteCache = new Cache<string, SiteDetailInfo>();
            var siteManager = ManagerFactory.GetManager<ISiteManager>();
            // Site details come through a Cache created per call, whose OnMiss loader fetches
            // GetSiteDetail for a site code and maps the result.
            siteCache.OnMiss = async x => { return MapperFacade.Map<SiteDetail, SiteDetailInfo>(await siteManager.GetSiteDetail(this.dal, x)); };

            var mapper = new ShippingPlanToShippingPlanInfo();
            foreach (var plan in plans)
            {
                if (plan.mvtline != null && plan.mvtline.Count > 0)
                {
                    var spInfo = mapper.Transform(plan);
                    spInfo.Site = await siteCache.Get(plan.Site);
                    ret.Add(spInfo);
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds query criteria: movements of type P whose number starts with C, plus one
        /// criterion for each non-empty field of the filter; a null filter keeps only those two.
        /// The method is async only because of the carrier tanker lookup.
        /// </summary>
        public async Task<FindOptions> CreateFindOptions(ShippingPlanFilterInfo filter)
        {
            FindOptions findOptions = new FindOptions();

            findOptions.AddCriterion(Criteria.In("TYPMVT_MV", "P"));

            findOptions.AddCriterion(Criteria.StartsWith("NUMMVT_MV", "C"));
            if (filter != null)
            {
                if (!String.IsNullOrEmpty(filter.DateDebut))
                {
                    findOptions.AddCriterion(Criteria.GreaterOrEquals("DATENL_PL", filter.DateDebut));
                }

                if (!String.IsNullOrEmpty(filter.DateFin))
                {
                    findOptions.AddCriterion(Criteria.LessOrEquals("DATENL_PL", filter.DateFin));
                }

                if (!String.IsNullOrEmpty(filter.CiterneId))
                {
                    findOptions.AddCriterion(Criteria.Equals("CODCIT_CI", filter.CiterneId));
                }

                if (!String.IsNullOrEmpty(filter.Id))
                {
                    findOptions.AddCriterion(Criteria.Equals("NUMMVT_MV", filter.Id));
                }

                // SearchId builds its own criterion on the movement number, alongside any exact
                // Id.
                if (filter.SearchId != null)
                {
                    findOptions.AddCriterion(filter.SearchId.CreateCriterion("NUMMVT_MV"));
                }
            }

            // Filter de la requete en fonction du code transporteur
            var context = UserHelper.CreateUserContext();

            // For a carrier user, finds the tankers whose CODTRA_TR is empty or equal to the
            // user's code and restricts CODCIT_CI to them. Example: carrier T1 allows tankers
            // coded T1 or with an empty code.
            if (!String.IsNullOrEmpty(context.UserObject.CODTRA_TR))
            {
                var options = new FindOptions();
                options.AddCriterion(Criteria.Or(Criteria.Equals("CODTRA_TR", ""), Criteria.Equals("CODTRA_TR", context.UserObject.CODTRA_TR)));
                var citerneMngr = ManagerFactory.GetManager<ICisternManager>();
                var citernesOK = (await citerneMngr.GetAllAsync(this.dal, options)).Select(x => x.CODCIT_CI).ToList();
#pragma warning disable S1066 // Mergeable "if" statements should be combined
                // When no tanker qualifies, an equality on an empty tanker code is added instead
                // of an In over an empty list.
                if (citernesOK == null || citernesOK.Count == 0)
                {
                    findOptions.AddCriterion(Criteria.Equals("CODCIT_CI", ""));
                }
                else
#pragma warning restore S1066 // Mergeable "if" statements should be combined
                {
                    findOptions.AddCriterion(Criteria.In("CODCIT_CI", citernesOK));
                }
            }

            return findOptions;
        }
    }
}
