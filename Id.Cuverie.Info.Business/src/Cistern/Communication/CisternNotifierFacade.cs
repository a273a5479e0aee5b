/*
 * Sends an arrival notification for a cistern when a tracking submission shows it is close enough
 * to the next stop of its shipping plan, and stamps the cistern activity once the notification is
 * sent. OnCisternArriving is the entry point. It loads and caches the notification models, then
 * finds the cistern's latest activity and that activity's event. It takes the shipping plan either
 * from the activity or from a search within a few hours of the tracking time, then finds the next
 * stop and asks CisternTrackingWorker for the remaining travel time. If that time is within the
 * event's threshold, CisternArrivalNotifier sends the message through the shared
 * CommunicationClientHelper and the activity's notification date is saved.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.ShippingPlan;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Model.ShippingPlan;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Messaging.Core;
using Id.Messaging.Tools;
using Id.Service.WebApiCore.Hosting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;

namespace Id.Cuverie.Info.Business.Cistern.Communication
{
    public class CisternNotifierFacade
    {

        private IDalCuverie dal;
        private TenantInfo tenant;
        private QueuedHostedService queueService;
        private CommunicationClientHelper communicationClientHelper;
        /// <summary>
        /// Notification models loaded by LoadModels and handed to the CisternArrivalNotifier built
        /// in OnCisternArriving; an empty list is treated as not loaded.
        /// </summary>
        private IList<modeta> models;

        
        
        /// <summary>
        /// Half-width, in hours, of the window around the tracking time in which
        /// GetMostApprochingShippingPlan looks for a plan; 5 gives a window of 10 hours in all.
        /// </summary>
        const int nextPlanDelay = 5;

        public CisternNotifierFacade(IDalCuverie dal, QueuedHostedService queueService)
        {
            this.dal = dal;
            this.tenant = dal.Tenant;
            this.queueService = queueService;
            this.communicationClientHelper = new CommunicationClientHelper();
            // Profiles are supplied through delegates, so nothing is loaded here; each call builds
            // a new loader over the same dal with its own profile code.
            this.communicationClientHelper.MailProfileLoader = async () =>
            {
                MailProfileLoader providerLoader = new MailProfileLoader(dal, "ENVOIMAIL");
                return await providerLoader.Load();
            };
            this.communicationClientHelper.MailSmsProfileLoader = async () =>
            {
                MailSmsProfileLoader providerLoader = new MailSmsProfileLoader(dal, "ENVOISMSML");
                return await providerLoader.Load();
            };
        }
        

        public async Task OnCisternArriving(CisternTrackingSubmitInfo cisternTracking)
        {
            //we need to send the notification  to the responsible
            //search the activity associate
            CisternActivityInfo cisternActivityInfo;
            // Models must be in place before the notifier is built further down, since the
            // notifier receives the field as it stands.
            await LoadModels();

            //search the activity that is associate whith the item
            var cisternActivityManager = ManagerFactory.GetManager<ICisternActivityManager>();
            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals(MobcitFields.CODCIT_CI, cisternTracking.CodeCiterne));
            //Driver
            if (cisternTracking.CodeChauffeur != null)
            {
                options.AddCriterion(Criteria.Equals(MobcitFields.CODCHA_CF, cisternTracking.CodeChauffeur));
            }
            // Only the first row of this ordering is used, so the sort on event date, then event
            // hour, decides which activity is picked when the cistern, or cistern and driver, has
            // several.
            options.AddToOrderBy(
                new SortInstruction(MobcitFields.DATEVE_MC, true),
                new SortInstruction(MobcitFields.HEUEVE_MC, true)
            );
        
            var query = cisternActivityManager.GetQuery(dal.Dal, options);
            mobcit cisternActivity = await query.FirstOrDefaultAsync();
            if (cisternActivity == null)
            {
                // No activity for this cistern means there is nothing to notify.
                return;
            }
            cisternActivityInfo = MapperFacade.Map<mobcit, CisternActivityInfo>(cisternActivity, new DalMappingContext(dal.Dal));

            var cisternEventManager = ManagerFactory.GetManager<ICisternEventManager>();
            mceven cisternEvent = cisternEventManager.GetByCode(dal.Dal, new CisternEventPk()
            {
                Code = cisternActivityInfo.EventCode
            });
            
            //find the responsible if it's arriving
            if (cisternEvent.NOTCIT_EV == "O" && cisternActivityInfo.DateHeureNotification.Year == 1)
            {
                // Reached only when the event's NOTCIT_EV flag is "O" and the activity's
                // notification date still has year 1, the year of DateTime's default value, so an
                // activity already carrying a stamp is skipped.
                ShippingPlanFilterInfo shippingPlanFilterInfo = new ShippingPlanFilterInfo();
                var shippingPlanHandler = new ShippingPlanHandler(dal.Dal);

                // Events with DEPARR_EV "J", or "D" together with CBLEVE_EV "S", take their plan
                // from the time-window search; any other event uses the plan already set on the
                // activity.
                if (cisternEvent.DEPARR_EV == "J" || (cisternEvent.DEPARR_EV == "D" && cisternEvent.CBLEVE_EV == "S"))
                {
                    //event is linked to journey arrival
                    //find the most approching shipping plan
                    var shippingPlan = await GetMostApprochingShippingPlan(cisternTracking);
                    if (shippingPlan == null)
                    {
                        // No plan in the window ends the call with no notification and no stamp.
                        return;
                    }
                    shippingPlanFilterInfo.Id = shippingPlan.NUMMVT_MV;
                }
                else
                {
                    shippingPlanFilterInfo.Id = cisternActivityInfo.ShippingPlan;
                }

                IList<ShippingPlanInfo> shippingPlans = await shippingPlanHandler.GetWithDetailFunction(shippingPlanFilterInfo);
                ShippingPlanInfo shippingPlanInfo = shippingPlans.FirstOrDefault();

                // An empty detail result ends the call without notifying or stamping.
                if (shippingPlanInfo != null)
                {

                    //in the travels we need to check where is 
                    ShippingPathInfo nextPoint = null;
                    if (shippingPlanInfo != null && shippingPlanInfo.Trajets != null && shippingPlanInfo.Trajets.Count > 0)
                    {
                        // Arrival date and hour go through Convert.ToUInt32, so each must be a
                        // string of digits or the conversion throws; the numeric sort keeps "930"
                        // before "1415", which a plain string sort would reverse.
                        shippingPlanInfo.Trajets = shippingPlanInfo.Trajets.OrderBy(x => Convert.ToUInt32(x.DateArrivee))
                            .ThenBy(x => Convert.ToUInt32(x.HeureArrivee)).ToList();
                        // When the activity's third party is the last stop, nextPoint stays null
                        // and nothing is sent.
                        if (cisternActivityInfo.Third != shippingPlanInfo.Trajets.LastOrDefault().CodeTiers)
                        {
                            // SkipWhile drops only the leading run of stops matching the
                            // activity's third party: for stops A, A, B, C with third party A the
                            // next point is B, while if the first stop does not match, the first
                            // stop itself is returned.
                            nextPoint = shippingPlanInfo.Trajets.SkipWhile(x => x.CodeTiers.Equals(cisternActivityInfo.Third)).FirstOrDefault();
                        }
                    }

                    if (nextPoint != null)
                    {
                        //calculate the remaining time between the position of the cistern and the next place of the shipping plan
                        CisternTrackingWorker cisternTrackingWorker = new CisternTrackingWorker(dal, queueService, null);
                        // The destination is identified by its third-party code only; its
                        // coordinates are left at zero.
                        CisternTrackingTravelModel travelModel = new CisternTrackingTravelModel
                        {
                            DateHeure = cisternTracking.DateHeure,
                            Source = new CisternTrackingTravelModel.TravelPoint
                            {
                                Type = CisternTrackingTravelModel.TravelEntityType.Cistern,
                                EntityCode = cisternTracking.CodeCiterne,
                                PositionX = cisternTracking.PositionX,
                                PositionY = cisternTracking.PositionY
                            },
                            Destination = new CisternTrackingTravelModel.TravelPoint
                            {
                                Type = CisternTrackingTravelModel.TravelEntityType.Tiers,
                                EntityCode = nextPoint.CodeTiers,
                                PositionX = 0,
                                PositionY = 0
                            }
                        };
                        // The check below compares this result with TPSCIT_EV times 60: with
                        // TPSCIT_EV = 20, a remaining time of 1200 or less triggers the
                        // notification and 1201 does not.
                        double remainingTravelTime = await cisternTrackingWorker.GetRemainingTravelTimeBetweenLocation(travelModel);
                        //check if we need to trigger a notification
                        if (remainingTravelTime <= (cisternEvent.TPSCIT_EV * 60))
                        {

                            CisternNotifyInfo cisternNotifyInfo = new CisternNotifyInfo
                            {
                                CisternActivity = cisternActivityInfo,
                                RemainingTravelTime = remainingTravelTime,
                                NextPlace = nextPoint
                            };
                            var cisternArrivalNotifier = new CisternArrivalNotifier(dal,communicationClientHelper, models);
                            await cisternArrivalNotifier.Notify(cisternNotifyInfo);
                            // The stamp is set only after Notify returns, so a throwing Notify
                            // leaves the activity unstamped.
                            cisternActivity.DHRNOT_MC = DateTime.Now;
                            // The stamp update runs in its own transaction, separate from the
                            // notification send, unless the caller's transaction is open.
                            bool ownTransaction = !dal.Dal.IsOpened();
                            if (ownTransaction) await dal.Dal.OpenTransactionAsync();
                            cisternActivityManager.Update(dal.Dal, cisternActivity);
                            if (ownTransaction) await dal.Dal.CommitTransactionAsync();
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Finds a movement of type "P" for the cistern whose number starts with "C" and that none
        /// of the cistern's activities dated in the tracking year already references. Its
        /// DATENL_PL/HEUENL_PL must fall within nextPlanDelay hours either side of the tracking
        /// time; null is returned when none matches.
        /// </summary>
        private async Task<mvtent> GetMostApprochingShippingPlan(CisternTrackingSubmitInfo cisternTracking)
        {
            mvtent shippingPlan = null;
            ICisternActivityManager cisternActivityManager = ManagerFactory.GetManager<ICisternActivityManager>();
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(MobcitFields.CODCIT_CI, cisternTracking.CodeCiterne));
            // Activity dates are matched on their leading year text, so only activities dated in
            // the tracking time's year count as already using a plan.
            findOptions.AddCriterion(Criteria.StartsWith(MobcitFields.DATEVE_MC, cisternTracking.DateHeure.Year.ToString()));
            //exlude cistern activity that are already affected on shipping plan
            var filledCisternActivities = await cisternActivityManager.GetAllAsync(dal.Dal, findOptions);
            List<string> filledShippingPlans = filledCisternActivities.Select(x => x.NUMMVT_MV).Distinct().ToList();
            //find the most approching shipping plan
            FindOptions shippingPlanFindOptions = new FindOptions();
                shippingPlanFindOptions.AddCriterion(Criteria.Equals(MvtentFields.CODCIT_CI, cisternTracking.CodeCiterne));
                shippingPlanFindOptions.AddCriterion(Criteria.Equals(MvtentFields.TYPMVT_MV, "P"));
            shippingPlanFindOptions.AddCriterion(Criteria.StartsWith(MvtentFields.NUMMVT_MV, "C"));

            //exlude if there is already filled
            if (filledShippingPlans != null && filledShippingPlans.Count > 0)
            {
                // The exclusion is added only for a non-empty list, so no IN clause is built from
                // an empty list.
                shippingPlanFindOptions.AddCriterion(Criteria.Not(Criteria.In(MvtentFields.NUMMVT_MV, filledShippingPlans)));
            }

            // Tracking at 14:00 gives a window from 09:00 to 19:00 the same day; tracking at 02:00
            // gives a window that starts at 21:00 the previous day.
            DateTime beforeTime = cisternTracking.DateHeure.AddHours(-nextPlanDelay);
            DateTime afterTime = cisternTracking.DateHeure.AddHours(nextPlanDelay);
            string afterDate = MappingTools.ToDateString(afterTime);
            string afterHour = MappingTools.ToTimeString(afterTime);
            string beforeDate = MappingTools.ToDateString(beforeTime);
            string beforeHour = MappingTools.ToTimeString(beforeTime);

            // Date and hour are separate columns, so the lower bound is a pair comparison: the
            // date is at least beforeDate, and on beforeDate itself the hour must be at least
            // beforeHour; for the 02:00 example, a plan at 22:00 the previous day passes and one
            // at 20:00 does not.
            shippingPlanFindOptions.AddCriterion(Criteria.And(Criteria.GreaterOrEquals(MvtentFields.DATENL_PL, beforeDate),
                Criteria.Not(Criteria.And(Criteria.Equals(MvtentFields.DATENL_PL, beforeDate),
                    Criteria.Not(Criteria.GreaterOrEquals(MvtentFields.HEUENL_PL, beforeHour))))));

            // The upper bound mirrors the lower: date at most afterDate, and on afterDate itself
            // the hour at most afterHour.
            shippingPlanFindOptions.AddCriterion(Criteria.And(Criteria.LessOrEquals(MvtentFields.DATENL_PL, afterDate),
                Criteria.Not(Criteria.And(Criteria.Equals(MvtentFields.DATENL_PL, afterDate),
                    Criteria.Not(Criteria.LessOrEquals(MvtentFields.HEUENL_PL, afterHour))))));
            IMovementManager movementManager = ManagerFactory.GetManager<IMovementManager>();
            var shippingPlanQuery = await movementManager.GetAllAsync(dal.Dal, shippingPlanFindOptions);
            // No sort is set on this query, so the plan returned is simply the first row the query
            // yields.
            if (shippingPlanQuery != null && shippingPlanQuery.Count() > 0)
            {
                //find the most approching
                shippingPlan = shippingPlanQuery.FirstOrDefault();
            }

            return shippingPlan;
        }


        private async Task LoadModels()
        {
            // A cached empty list counts as not loaded, so the fetch repeats on each call until
            // some model exists.
            if (models == null || models.Count == 0)
            {
                // This local shadows the field; the field is only assigned once the fetch has
                // completed.
                IList<modeta> models = await ManagerFactory.GetManager<ICisternNotificationModelManager>()
                    .GetAllAsync(dal.Dal, null);
                this.models = models;
            }
        }
        
    }
}
