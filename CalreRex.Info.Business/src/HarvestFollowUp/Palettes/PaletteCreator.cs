/*
 * Builds and stores a new palette from a header. The header is mapped to a PaletteInfo,
 * transcoded, and given an identifier, an initial state and defaults. It is then validated, unless
 * validation is bypassed, mapped to the pmcupal entity and written through the palette manager.
 * After the write a creation action carrying ImpersonatedUser is recorded, and a
 * PaletteCreatedNotification is published with the palette read back from the stored entity.
 * Create and ValidateCreate share the DoCreate path and differ only in the ValidationMode they
 * pass, so ValidateCreate runs every step up to validation but writes nothing.
 */
using System;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public class PaletteCreator
    {
        private IDalApports dal;

        /// <summary>
        /// Built in the constructor over the same dal, so transcoding reads through the same data
        /// access as the rest of the creation.
        /// </summary>
        private PaletteTranscodifier transcodifier;

        private IMediator mediator;

        /// <summary>
        /// Handed to the PaletteActionCreator so the recorded creation action carries this user; it
        /// is null when not set at initialization.
        /// </summary>
        public string ImpersonatedUser
        {
            get; init;
        }

        public PaletteCreator(IDalApports dal, IMediator mediator)
        {
            this.dal = dal;
            this.transcodifier = new PaletteTranscodifier(this.dal);
            this.mediator = mediator;
        }

        public async Task<PaletteInfo> Create(PaletteHeaderInfo header, bool bypassValidation = false)
        {
            // With bypassValidation true, ValidatePalette is skipped entirely, but the palette is
            // still transcoded and completed before it is stored.
            return await this.DoCreate(header, bypassValidation ? ValidationMode.Bypass : ValidationMode.Standard);
        }

        public async Task ValidateCreate(PaletteHeaderInfo header)
        {
            await this.DoCreate(header, ValidationMode.ValidateOnly);
        }

        /// <summary>
        /// Returns null only in ValidateOnly mode; in the other modes it returns the palette mapped
        /// back from the stored entity.
        /// </summary>
        private async Task<PaletteInfo?> DoCreate(PaletteHeaderInfo header, ValidationMode validation)
        {
            var palette = MapperFacade.Map<PaletteHeaderInfo, PaletteInfo>(header);
            // Transcoding runs before completion and validation, so the validator sees the
            // transcoded values.
            await this.transcodifier.TranscodePaletteData(palette);

            await this.CompletePaletteForCreation(palette);
            if (validation != ValidationMode.Bypass)
            {
                var validator = new ValidationHelper(this.dal);
                await validator.ValidatePalette(palette);
            }

            if (validation == ValidationMode.ValidateOnly)
            {
                // Returns before any write, so a validation-only call leaves no palette, action or
                // notification behind.
                return null;
            }

            var data = MapperFacade.Map<PaletteInfo, pmcupal>(palette);
            var paletteManager = ManagerFactory.GetManager<IPaletteManager>();
            await paletteManager.CreateAsync(this.dal.Dal, data);

            await new PaletteActionCreator(this.dal, this.mediator) { ImpersonatedUser = ImpersonatedUser }.CreateCreationAction(palette);

            var result = MapperFacade.Map<pmcupal, PaletteInfo>(data);
            // The notification is published only when a mediator was supplied to the constructor.
            if (this.mediator != null)
            {
                await this.mediator.Publish(new PaletteCreatedNotification(result));
            }

            return result;
        }

        /// <summary>
        /// Sets the initial values for certain values
        /// </summary>
        private async Task CompletePaletteForCreation(PaletteInfo palette)
        {
            // Every creation gets a fresh identifier and the CRE state, overwriting any value the
            // header mapping carried.
            palette.Identifier = IdGen.GetId();
            palette.CurrentState = "CRE";
            // A missing harvest date defaults to the current local time.
            if (!palette.HarvestDate.HasValue || !palette.HarvestDate.HasValue)
            {
                palette.HarvestDate = DateTime.Now;
            }

            // An empty or null team is filled from the DEFEQU_CU parameter of the current user's
            // profile.
            if (string.IsNullOrEmpty(palette.HarvestTeam))
            {
                var prof = new Common.ProfileHelper(this.dal.Dal, UserHelper.CreateUserContext());
                var team = await prof.GetParameters();
                palette.HarvestTeam = team.DEFEQU_CU;
            }
        }
    }
}
