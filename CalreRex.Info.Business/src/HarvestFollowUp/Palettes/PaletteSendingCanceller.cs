/*
 * Cancels a palette's latest sending. It validates the request, then finds the latest ENC or END
 * action (preparation excluded) and the latest earlier sending that differs from it. With no
 * earlier sending, the palette goes back to state "CRE" and its centres and vehicles are cleared.
 * Otherwise the palette takes the earlier sending's state, centres and vehicle, and that sending
 * is recorded again just after the cancel. The updated palette and a new "AEN" action are then
 * saved. Finally, a before-and-after notification is published when a mediator is present.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Security.Base;
using System.Linq;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using Id.Common.Mediator;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    internal class PaletteSendingCanceller
    {
        private readonly IDalApports dal;
        private readonly IMediator mediator;

        /// <summary>
        /// When set, this code replaces the logged-in user on every action created here.
        /// </summary>
        public string ImpersonatedUser { get; init; }

        public PaletteSendingCanceller(IDalApports dal, IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }

        /// <summary>
        /// pal is the loaded entity and is reused in Persist as the base of the update. instant
        /// becomes the cancel action's Timestamp.
        /// </summary>
        internal async Task<PaletteActionInfo> CancelSending(pmcupal pal, PaletteActionInfo action, DateTime instant)
        {
            var palette = Id.Common.Mapping.MapperFacade.Map<pmcupal, PaletteInfo>(pal);
            // The snapshot is taken before any change, so the notification can carry the state
            // from before the cancel.
            var oldPalette = (palette as PaletteHeaderInfo).Clone() as PaletteInfo;

            //step 1 : validate action
            await (new ValidationHelper(dal)).ValidateAction(action, palette, true);

            //step 2 : list all the sending categories in descending order (current sending first)
            var actions = await GetPaletteActions(palette);


            //step 3 : get the previous action (end of sending)
            var previousSending = actions.FirstOrDefault(a => PaletteStatusHelper.IsExpeditionAction(a.ActionType, false));
            // A palette with no ENC or END action in its history cannot be cancelled, so the call
            // ends here with an exception.
            if (previousSending == null)
            {
                throw new InvalidOperationException("No sending action found for palette " + palette.Identifier);
            }

            //step 4 : get the earlier, different sending before this one
            var sendingBeforePrevious = actions.Where(a => PaletteStatusHelper.IsExpeditionAction(a.ActionType, false)
            && a.IsNotEquivalentSending(previousSending)
            && a.Timestamp < previousSending.Timestamp).FirstOrDefault();

            // Example, newest first: ENC A to B at 10:00, ENC A to B at 9:00, ENC C to A at 8:00.
            // The 10:00 action is the previous sending. The 9:00 action is skipped because it is
            // equivalent. The palette is restored from the 8:00 action.
            PaletteActionInfo cancelAction;
            if (sendingBeforePrevious == null)
            {
                //There is no previous sending
                cancelAction = await BackToThePlot(palette, previousSending, instant);

            }
            else
            {
                //there is one earlier sending action
                cancelAction = await CancelPreviousSending(palette, previousSending, sendingBeforePrevious, instant);
            }

            // Both branches changed palette in place, and this step writes those changes together
            // with the cancel action.
            await Persist(pal, palette, cancelAction);


            // Without a mediator, the cancel is saved but no notification is sent.
            if (mediator != null)
            {
                await mediator.Publish(new PaletteUpdatedNotification(oldPalette, palette));
            }

            return cancelAction;
        }

        private async Task<PaletteActionInfo> BackToThePlot(PaletteInfo palette, PaletteActionInfo previousSending, DateTime instant)
        {
            // The arrival centre is read before the lines below clear it. The cancel action's
            // departure is set to an empty string.
            var action = CreateCancelSendingAction(palette, palette.ArrivalCenter!, string.Empty, instant);
            palette.CurrentState = "CRE";
            palette.CurrentVehicle = null;
            palette.LastUsedVehicle = null;
            palette.ArrivalCenter = null;
            palette.DepartureCenter = null;
            return action;
        }

        private async Task<PaletteActionInfo> CancelPreviousSending(PaletteInfo palette,
            PaletteActionInfo previousSending,
            PaletteActionInfo sendingBeforePrevious,
            DateTime instant)
        {
            // The arguments are swapped, so the cancel action records the reverse trip: its
            // arrival is the sending's departure.
            var action = CreateCancelSendingAction(palette, previousSending.DepartureCenter, previousSending.ArrivalCenter, instant);

            palette.CurrentState = sendingBeforePrevious.ActionType;
            palette.CurrentVehicle = sendingBeforePrevious.Vehicle;
            palette.LastUsedVehicle = sendingBeforePrevious.Vehicle;
            palette.ArrivalCenter = sendingBeforePrevious.ArrivalCenter;
            palette.DepartureCenter = sendingBeforePrevious.DepartureCenter;

            //Recréer le dernier sendingBeforePrevious


            var beforePrevious = action.Clone() as PaletteActionInfo;
            // A new identifier keeps the re-created sending distinct from the cancel action it was
            // cloned from.
            beforePrevious.Identifier = IdGen.GetId();
            beforePrevious.DepartureCenter = sendingBeforePrevious.DepartureCenter;
            beforePrevious.ArrivalCenter = sendingBeforePrevious.ArrivalCenter;
            // One second after the cancel, so this re-created sending is again the latest sending
            // in the timestamp order.
            beforePrevious.Timestamp = instant.AddSeconds(1);
            beforePrevious.ActionType = sendingBeforePrevious.ActionType;
            beforePrevious.Vehicle = sendingBeforePrevious.Vehicle;

            var originalActionEntity = MapperFacade.Map<PaletteActionInfo, pmcuact>(beforePrevious);
            var actionMgr = ManagerFactory.GetManager<IPaletteActionManager>();
            await actionMgr.CreateAsync(dal.Dal, originalActionEntity);

            return action;
        }

        /// <summary>
        /// Copies the palette's descriptive fields into the action. Timestamp is the business
        /// instant, and ActionDateTime is the local clock time of creation.
        /// </summary>
        private PaletteActionInfo CreateCancelSendingAction(PaletteInfo palette, string arrivalCenter, string departureCenter, DateTime instant)
        {
            return new PaletteActionInfo()
            {
                Identifier = IdGen.GetId(),
                PaletteIdentifier = palette.Identifier,
                ArrivalCenter = arrivalCenter,
                DepartureCenter = departureCenter,
                Timestamp = instant,
                ActionDateTime = DateTime.Now,
                User = GetUser(),
                ActionType = "AEN",
                GrapeVariety = palette.GrapeVariety,
                Town = palette.Town,
                HarvestDate = palette.HarvestDate,
                HarvestTeam = palette.HarvestTeam,
                ParcelCode = palette.ParcelCode,
                Product = palette.Product,
                QualityNote = palette.QualityNote,
                CratesCount = palette.CratesCount,
                CustomData1 = palette.CustomData1,
                CustomData2 = palette.CustomData2,
                CustomData3 = palette.CustomData3,
                CustomData4 = palette.CustomData4,
                CustomData5 = palette.CustomData5
            };
        }

        private async Task Persist(pmcupal originalPalette, PaletteInfo palette, PaletteActionInfo cancelAction)
        {
            // The changed model is mapped with the loaded entity as update context before it is
            // saved.
            var mapped = MapperFacade.Map<PaletteInfo, pmcupal>(
                palette,
                new UpdateMappingContext<pmcupal>(originalPalette));
            var mgr = ManagerFactory.GetManager<IPaletteManager>();
            await mgr.UpdateAsync(dal.Dal, mapped);



            var originalActionEntity = MapperFacade.Map<PaletteActionInfo, pmcuact>(cancelAction);
            var actionMgr = ManagerFactory.GetManager<IPaletteActionManager>();
            await actionMgr.CreateAsync(dal.Dal, originalActionEntity);
        }

        private async Task<IEnumerable<PaletteActionInfo>> GetPaletteActions(PaletteInfo palette)
        {
            var actionMgr = ManagerFactory.GetManager<IPaletteActionManager>();
            var allActions = await actionMgr.GetPaletteActions(dal.Dal, palette.Identifier);
            return MapperFacade.MapList<pmcuact, PaletteActionInfo>(allActions);
        }

        private string GetUser()
        {
            // The impersonated user wins over the login session whenever it is non-null.
            return ImpersonatedUser ?? LoginValidation.GetCurrentUserCode();
        }
    }
}
