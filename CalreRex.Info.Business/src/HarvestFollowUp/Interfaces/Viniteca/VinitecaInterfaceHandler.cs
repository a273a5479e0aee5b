/*
 * Keeps a palette's Viniteca transport ticket and weighing ticket in step with local palette data,
 * using the tenant's pooled API caller. Per-palette state lives in a pmcutrf transmission record.
 * It holds each ticket's remote id (VTKTRP_ID, VTKPES_ID) and a transmitted flag (VTKTRP_TR,
 * VTKPES_TR); each public method loads that record, posts or deletes tickets, then writes the
 * record back. A weighing ticket refers to its transport ticket, so SendWeight calls SendPalette
 * when no transport ticket is recorded, and SendPalette in turn sends a stored weighing once its
 * transport ticket exists. API failures are logged rather than thrown.
 */
using System.Net;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.External.Viniteca;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using BriroDor.Base;
using NLog;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
    /// <summary>
    /// Keeps no per-palette state in fields; the transmission record is reloaded from the database
    /// on each call, so one instance can handle any palette of its data access object.
    /// </summary>
    public class VinitecaInterfaceHandler
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Quantity type of the single unit line on every parcel; the quantity paired with it is
        /// the palette's crate count, on both transport and weighing tickets.
        /// </summary>
        private static readonly string CratesUnit = "Paniers";

        /// <summary>
        /// Supplies both the tenant used to pick the pooled API caller and the Dal handle passed to
        /// every manager call.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Maps local codes to Viniteca codes; here only arrival centers are mapped
        /// (CodeType.VinitecaCenter), giving the entity code used as context and EntityCode for
        /// weighing tickets.
        /// </summary>
        private Transcodifier transcodifier;
        
        public VinitecaInterfaceHandler(IDalApports dal)
        {
            this.dal = dal;
            
            this.transcodifier = new Transcodifier(dal);
        }

        /// <summary>
        /// Get api caller from dal object
        /// </summary>
        /// <returns></returns>
        private async Task<VinitecaApiCaller> GetCaller() => await VinitecaApiConnectionPool.GetInstance(dal.Tenant).GetCaller();
        
        /// <summary>
        /// Send information about a palette, as transport ticket
        /// </summary>
        /// <param name="palette"></param>
        /// <param name="oldPalette"></param>
        /// <returns></returns>
        public async Task SendPalette(PaletteInfo palette, PaletteInfo oldPalette = null)
        {
            // Check if palette has to be sent / updated
            var (stateExists, transmission) = await GetTransmissionInformations(palette);
            // Returns before any remote call or save when InterfaceHelper decides nothing needs
            // sending, given the new palette, the previous one (null on a first send) and what is
            // already transmitted.
            if (!InterfaceHelper.PaletteMustBeSent(palette, oldPalette, transmission)) { return; }
            
            // Check if the weighing and transport tickets of previous team have to be deleted
            await DeleteTicketsIfNeeded(palette, oldPalette, transmission);
            
            // Send transport ticket information from the palette
            try {
                // The flag is cleared before calling the API, so a failed post or a
                // VinitecaException is saved as VTKTRP_TR false, and a later SendWeight will try
                // to send the palette again.
                transmission.VTKTRP_TR = false;
                // Try to create transport ticket
                var ticket = await this.CreateTransportTicket(palette);
                var request = new VinitecaBodyRequest<TransportTicket>("TransportTicket");

                // A stored transport id means the ticket already exists remotely: its id goes into
                // the body and the update header is true, so the same ticket is changed instead of
                // a second one being created. If DeleteTicketsIfNeeded just cleared the id after a
                // team change, a new ticket is created.
                if (!string.IsNullOrEmpty(transmission.VTKTRP_ID))
                {
                    ticket.Identifier = int.Parse(transmission.VTKTRP_ID);
                    request.AddHeader("x-ids-is-update", "true");
                }
                else
                {
                    request.AddHeader("x-ids-is-update", "false");
                }

                // Campaign comes from the palette's year; the context entity is the harvest team's
                // entity code returned by the team lookup in CreateTransportTicket.
                request.Campaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);
                request.ContextEntities = new List<string> { ticket.EntityCode };
                transmission.VTKTRP_TR = false;
                
                // Request to create transport ticket
                var caller = await this.GetCaller();
                request.Content = ticket;
                var response = await caller.Post(request);

                // Parse response
                if (response != null) {                    
                    // Only status 200 counts as success; any other status is logged and leaves
                    // VTKTRP_TR false and the stored id unchanged.
                    if (response.StatusCode == HttpStatusCode.OK) {
                        
                        // Get response fields
                        var reader = new VinitecaResponseReader();
                        var result = reader.DeserializeObject<TransportTicketResult>(response.Content);

                        // Save result info
                        transmission.VTKTRP_TR = true;
                        // The identifier returned by the API becomes the stored id, so the next
                        // SendPalette for this palette sends an update.
                        transmission.VTKTRP_ID = result.Identifier.ToString();
                                    
                    } else {
                        Logger.Error("Failed to create transport ticket from palette, returned status code {HttpStatus}, returned message {ResponseMessage}", response.StatusCode, response.Content);
                    }
                } else {
                    // A null response is handled like a failed call: logged, with the flag left
                    // false.
                    Logger.Error("Failed to create transport ticket from palette");
                }
                
            } catch (VinitecaException ex) {
                // Only VinitecaException is caught; others, such as a FormatException from
                // Guid.Parse or int.Parse, leave this method without saving the record.
                Logger.Error(ex, "Failed to create transport ticket from palette");
            }
            
            // Save transmission informations
            var manager = ManagerFactory.GetManager<IPaletteInterfaceTransferManager>();
            // stateExists tells whether the record was read from the database, choosing update or
            // insert; a first-time palette is inserted even when the post failed, with its flags
            // false.
            if (stateExists) { await manager.UpdateAsync(dal.Dal, transmission); }
            else { await manager.CreateAsync(dal.Dal, transmission); }
            
            // Send weighing ticket (new or update), if weighing was sent
            // If we just sent the transport ticket, it may be further weighed in order to create weighing ticket
            if (!string.IsNullOrEmpty(transmission.VTKPES_ID)) {
                // Send a weight if palette has already been sent
                await this.SendWeightAfterPaletteModification(palette, oldPalette);
            } else {
                // Send a weight if there's a weight
                if (!string.IsNullOrEmpty(transmission.VTKTRP_ID) && transmission.VTKTRP_TR) {
                    // Reached when no weighing ticket exists yet but the transport ticket is now
                    // accepted: a weighing stored for the palette is sent, and without one nothing
                    // more happens.
                    var palettePesage = await ManagerFactory.GetManager<IPaletteWeighingManager>().GetForPalette(this.dal.Dal, palette.Identifier); 
                
                    if (palettePesage != null)
                    {
                        var palettePesageInfo = MapperFacade.Map<pmcupes, PaletteWeighingInfo>(palettePesage);

                        // SendWeight reloads the record saved just above, finds the transport
                        // ticket sent and so does not call SendPalette again.
                        await this.SendWeight(palette, palettePesageInfo);
                    }
                }
            }
        }
        
        /// <summary>
        /// Send initial weight of palette when he arrives at arrival center
        /// </summary>
        public async Task TransferWeightPalette(PaletteInfo palette, PaletteWeighingInfo weighingInfo)
        {
            // Check palette in transmission
            var (stateExists, transmission) = await this.GetTransmissionInformations(palette);

            // A weighing ticket already recorded is deleted remotely first, addressed by its id in
            // the path, before the arrival weight is sent.
            if (!string.IsNullOrEmpty(transmission?.VTKPES_ID))
            {
                var request = new VinitecaRequest("WeighingTicket/" + transmission.VTKPES_ID);

                // The delete runs in the context of the palette's arrival center, mapped to its
                // Viniteca code.
                var arrivalCenterCode = await this.transcodifier.GetTarget(CodeType.VinitecaCenter, palette.ArrivalCenter);

                request.ContextEntities = [arrivalCenterCode];
                request.Campaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);
                
                // Request to delete weighing ticket
                var caller = await this.GetCaller();
                var response = await caller.Delete(request);

                // Parse response
                if (response != null) {                    
                    if (response.StatusCode == HttpStatusCode.OK) {
                        // On success the id is cleared and saved at once; a non-empty VTKPES_ID
                        // implies the record came from the database, so an update is enough. If
                        // the delete fails, the old id stays and SendWeight below puts it into the
                        // new ticket's Identifier.
                        transmission.VTKPES_TR = true;
                        transmission.VTKPES_ID = "";
                        await ManagerFactory.GetManager<IPaletteInterfaceTransferManager>().UpdateAsync(dal.Dal, transmission);
                    } else {
                        Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to delete weighing ticket from palette, returned status code {HttpStatus}, returned message {ResponseMessage}",
                            palette.Identifier, palette.ExternalCode, response.StatusCode, response.Content);
                    }
                } else {
                    Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to delete weighing ticket from palette", palette.Identifier, palette.ExternalCode);
                }
            }

            // Send weighing ticket
            await this.SendWeight(palette, weighingInfo);
        }
        
        /// <summary>
        /// Delete previous tickets if needed
        /// </summary>
        private async Task DeleteTicketsIfNeeded(PaletteInfo palette, PaletteInfo oldPalette, pmcutrf transmission)
        {
            // Check if harvest team has been modified: delete all old transmitted informations
            if (!string.IsNullOrEmpty(transmission.VTKTRP_ID) && oldPalette != null
                && !string.Equals(palette.HarvestTeam, oldPalette.HarvestTeam))
            {
                // A team change deletes both tickets using the old palette, so the requests carry
                // the old team's entity code and old arrival center as context. The weighing
                // ticket, which holds the transport ticket's id, is deleted first.
                await this.DeleteWeighingTicket(oldPalette, transmission);
                await this.DeleteTransportTicket(oldPalette, transmission);
            }
            
            // Check if arrival center has been modified: delete only the wighing ticket
            if (!string.IsNullOrEmpty(transmission.VTKPES_ID) && oldPalette != null 
                && !string.Equals(palette.ArrivalCenter, oldPalette.ArrivalCenter))
            {
                // A changed arrival center removes only the weighing ticket, whose context is the
                // center. If the team block already deleted it, VTKPES_ID is empty and this is
                // skipped; if that delete failed, it is tried again here.
                await DeleteWeighingTicket(oldPalette, transmission);
            }
        }

        /// <summary>
        /// Prepare transport ticket request object
        /// </summary>
        /// <param name="palette">Palette object request</param>
        /// <returns></returns>
        private async Task<TransportTicket> CreateTransportTicket(PaletteInfo palette)
        {
            // Get team for palette
            var vinitecaCampaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);
            
            // The harvest team is fetched from the API for the palette's campaign; its id and
            // entity code go into the ticket, and SendPalette uses the entity code as request
            // context.
            var vinitecaObjectsHelper = new VinitecaObjectsHelper(await this.GetCaller(), vinitecaCampaign);
            var team = await vinitecaObjectsHelper.GetHarvestTeam(palette.HarvestTeam);

            // Create request
            var ticket = new TransportTicket()
            {
                Date = await InterfaceHelper.GetPaletteHarvestDateTime(this.dal, palette),
                TeamId = team.HarvestTeamId,
                EntityCode = team.EntityCode,
                Pallet = palette.ExternalCode,
                PalletId = palette.Identifier,
                Parcels = new List<Parcel>()
            };
            
            // The ticket carries exactly one parcel, the palette's surface; Guid.Parse throws when
            // VinitecaSurfaceIdentifier is null or not a GUID.
            ticket.Parcels.Add(new Parcel()
            {
                ParcelId = Guid.Parse(palette.VinitecaSurfaceIdentifier),
                Unity = new List<ParcelUnity>()
            });
            // One unit line on that parcel: the crate count with the crates unit.
            ticket.Parcels[0].Unity.Add(new ParcelUnity()
            {
                Quantity = palette.CratesCount,
                QuantityType = CratesUnit
            });

            return ticket;
        }

        /// <summary>
        /// Re-sends the stored weighing when InterfaceHelper says a palette change affects it;
        /// SendPalette calls this only when a weighing ticket id is already recorded.
        /// </summary>
        private async Task SendWeightAfterPaletteModification(PaletteInfo palette, PaletteInfo oldPalette)
        {
            // Check if weight has to be updated
            if (!InterfaceHelper.WeightMustBeSentAfterPaletteModification(palette, oldPalette)) { return; }
            
            // Get weight information
            var palettePesage = await ManagerFactory.GetManager<IPaletteWeighingManager>().GetForPalette(this.dal.Dal, palette.Identifier); 

            // The stored entity is mapped to the PaletteWeighingInfo type that SendWeight takes.
            var palettePesageInfo = MapperFacade.Map<pmcupes, PaletteWeighingInfo>(palettePesage);

            // Send weighing ticket
            await this.SendWeight(palette, palettePesageInfo);
        }

        #region Transmission TRP-PES
        
        /// <summary>
        /// Get transmission informations from database, returns a null object if no transmission were created for this palette
        /// </summary>
        /// <param name="palette">Palette identifier</param>
        /// <returns>Transmission informations</returns>
        private async Task<Tuple<bool, pmcutrf>> GetTransmissionInformations(PaletteInfo palette)
        {
            var manager = ManagerFactory.GetManager<IPaletteInterfaceTransferManager>();
            // Looks the record up by palette identifier; GetObjectAsync yields null when none is
            // stored.
            var transmissionQuery = await manager.GetByCode(dal.Dal, new PaletteInterfaceTransferPk() { Identifier = palette.Identifier })
                .GetObjectAsync();

            bool stateExists = true;
            
            if (transmissionQuery == null)
            { 
                // A missing record is built in memory only, with both flags false and no ids. Of
                // the methods here, only SendPalette's CreateAsync writes such a record to the
                // database.
                transmissionQuery = new pmcutrf() { IDTPAL_MP = palette.Identifier, VTKPES_TR = false, VTKTRP_TR = false };
                stateExists = false;
            }
            else stateExists = true;

            // The flag is false exactly when the record was built above, so the returned record is
            // never null.
            return new Tuple<bool, pmcutrf>(stateExists, transmissionQuery);
        }

        /// <summary>
        /// Deletes both remote tickets of a palette whose state is "SUP"; other states, and
        /// palettes with no transport ticket, are ignored.
        /// </summary>
        public async Task SendDeletedPalette(PaletteInfo palette)
        {
            // Check palette state
            if (!palette.CurrentState.Equals("SUP")) { return; }
            
            // Get transmission information
            var (_, transmission) = await this.GetTransmissionInformations(palette);

            // A non-empty transport id means the record was read from the database, which is why
            // UpdateAsync is used below.
            if (transmission == null || string.IsNullOrEmpty(transmission.VTKTRP_ID)) {
                return;
            }
            
            // Try to delete both weighing and transport ticket, revert transmission states
            try {
                // Both flags are set false first; each successful delete sets its flag back to
                // true and clears its id, so after the save a false flag with a non-empty id marks
                // a ticket still present remotely.
                transmission.VTKTRP_TR = false;
                transmission.VTKPES_TR = false;
                await DeleteWeighingTicket(palette, transmission);
                await DeleteTransportTicket(palette, transmission);
            } catch (VinitecaException ex) {
                Logger.Error(ex, "Palette {PaletteId} ({PaletteCode}). Failed to delete transport ticket / weighing ticket from palette",
                    palette.Identifier, palette.ExternalCode);
            }

            // Save transmission state
            var manager = ManagerFactory.GetManager<IPaletteInterfaceTransferManager>();
            // Saved even when a VinitecaException stopped the deletes, keeping whatever ids were
            // already cleared.
            await manager.UpdateAsync(dal.Dal, transmission);
        }
        
        #endregion

        #region Weighing ticket

        /// <summary>
        /// Try to delete weighing ticket linked to given palette
        /// </summary>
        /// <param name="palette">Palette</param>
        /// <param name="transmission">Transmission data</param>
        private async Task DeleteWeighingTicket(PaletteInfo palette, pmcutrf transmission)
        {
            // Does nothing without a stored weighing id. The ticket is addressed by id in the
            // path, in the context of the given palette's arrival center; callers pass the old
            // palette after a change, so the center it was created under is used.
            if (!string.IsNullOrEmpty(transmission.VTKPES_ID)) {
                // Build request
                var request = new VinitecaRequest("WeighingTicket/" + transmission.VTKPES_ID);

                var arrivalCenterCode = await this.transcodifier.GetTarget(CodeType.VinitecaCenter, palette.ArrivalCenter);

                request.ContextEntities = new List<string> { arrivalCenterCode };
                request.Campaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);

                // Request to delete weighing ticket
                var caller = await this.GetCaller();
                var response = await caller.Delete(request);

                // Parse response
                if (response != null) {                    
                    if (response.StatusCode == HttpStatusCode.OK) {
                        transmission.VTKPES_TR = true;
                        // Success clears the id and sets the flag, changing the record in memory
                        // only; the caller saves it.
                        transmission.VTKPES_ID = "";
                    } else {
                        Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to delete weighing ticket from palette, returned status code {HttpStatus}, returned message {MessageContent}",
                            palette.Identifier, palette.ExternalCode, response.StatusCode, response.Content);
                    }
                } else {
                    Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to delete weighing ticket from palette", palette.Identifier, palette.ExternalCode);
                }
            }
        }
        
        #endregion
        
        #region Transport ticket
        
        /// <summary>
        /// Try to delete transport ticket link do given palette
        /// </summary>
        /// <param name="palette">Palette</param>
        /// <param name="transmission">Transmission data</param>
        private async Task DeleteTransportTicket(PaletteInfo palette, pmcutrf transmission)
        {
            // Does nothing without a stored transport id. The context entity is the entity code of
            // the given palette's harvest team, fetched from the API, as SendPalette used when
            // creating the ticket.
            if (!string.IsNullOrEmpty(transmission.VTKTRP_ID)) {
                // Build request
                var vinitecaCampaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);

                var caller = await this.GetCaller();
                
                var request = new VinitecaRequest("TransportTicket/" + transmission.VTKTRP_ID);
                var vinitecaObjectHelper = new VinitecaObjectsHelper(caller, vinitecaCampaign);
                request.ContextEntities = new List<string> { (await vinitecaObjectHelper.GetHarvestTeam(palette.HarvestTeam)).EntityCode };
                request.Campaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);

                // Request to delete transport ticket
                var response = await caller.Delete(request);

                // Parse response
                if (response != null) {                    
                    if (response.StatusCode == HttpStatusCode.OK) {
                        transmission.VTKTRP_TR = true;
                        // As for weighing tickets, success clears the id and sets the flag,
                        // leaving the save to the caller.
                        transmission.VTKTRP_ID = "";
                    } else {
                        Logger.Error("Palette {PaletteId} ({Palettecode}). Failed to delete transport ticket from palette, returned status code {HttpStatus}, returned message {MessageContent}",
                            palette.Identifier, palette.ExternalCode, response.StatusCode, response.Content);
                    }
                } else {
                    Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to delete weighing ticket from palette", palette.Identifier, palette.ExternalCode);
                }
            }
        }
        
        #endregion
        
        #region Weight only
        
        /// <summary>
        /// Send a weighing ticket, without sending the related transport ticket
        /// </summary>
        /// <param name="palette"></param>
        /// <param name="weight"></param>
        /// <returns></returns>
        public async Task SendWeight(PaletteInfo palette, PaletteWeighingInfo weight)
        {
            // Get transmission information
            var (_, transmission) = await this.GetTransmissionInformations(palette);

            // Check if we already sent this weight
            if (string.IsNullOrEmpty(transmission.VTKTRP_ID) || !transmission.VTKTRP_TR) {
                // Send palette information if needed
                await this.SendPalette(palette);
            }
            
            // Check if the palette was sent, error if it still is not
            if (string.IsNullOrEmpty(transmission.VTKTRP_ID)) {
                // This check reads the record loaded at the top of this method; without a
                // transport id, no weighing ticket can reference one, so nothing is posted or
                // saved.
                Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to delete weighing ticket from palette", palette.Identifier, palette.ExternalCode);
                
                return;
            }

            // The record is reloaded inside the try so the ticket is built from what SendPalette
            // just saved, including a new transport id and any weighing id.
            try {
                // Create weighing ticket request
                (_, transmission) = await this.GetTransmissionInformations(palette);
                // Cleared before the post so that a failure is saved as not transmitted.
                transmission.VTKPES_TR = false;

                var ticket = await this.CreateWeighingTicket(palette, weight, transmission);

                if (!string.IsNullOrEmpty(transmission.VTKPES_ID))
                {
                    ticket.Identifier = int.Parse(transmission.VTKPES_ID);
                }

                // Unlike the transport request, no update header is set; an existing ticket is
                // referenced only through Identifier in the body.
                var request = new VinitecaBodyRequest<WeighingTicket>("WeighingTicket", ticket);
                // The context entity is the mapped arrival center, the same code
                // CreateWeighingTicket put into EntityCode.
                var arrivalCenterCode = await this.transcodifier.GetTarget(CodeType.VinitecaCenter, palette.ArrivalCenter);

                request.ContextEntities = new List<string> { arrivalCenterCode };
                request.Campaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);

                // Request to create weighing ticket
                var caller = await this.GetCaller();
                var response = await caller.Post(request);

                // Parse response
                if (response != null) {                    
                    // Only status 200 counts as success; other statuses and a null response leave
                    // VTKPES_TR false and the stored id as it was.
                    if (response.StatusCode == HttpStatusCode.OK) {
                        
                        // Get response fields
                        var reader = new VinitecaResponseReader();
                        var result = reader.DeserializeObject<WeighingTicketResult>(response.Content);

                        // Save result info
                        transmission.VTKPES_TR = true;
                        // The returned identifier replaces the stored one, so later deletes and
                        // updates address this ticket.
                        transmission.VTKPES_ID = result.Identifier.ToString();
                                    
                    } else {
                        Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to create weighing ticket from palette, returned status code {HttpStatus}, returned message {MessageContent}", 
                            palette.Identifier, palette.ExternalCode, response.StatusCode, response.Content);
                    }
                } else {
                    Logger.Error("Palette {PaletteId} ({PaletteCode}). Failed to delete weighing ticket from palette", palette.Identifier, palette.ExternalCode);
                }
                
            } catch (VinitecaException ex) {
                Logger.Error(ex, "Palette {PaletteId} ({PaletteCode}). Failed to create weighing ticket from palette", palette.Identifier, palette.ExternalCode);
            }
            
            // Save transmission informations
            var manager = ManagerFactory.GetManager<IPaletteInterfaceTransferManager>();
            // Update is used because a record holding a transport id is one read from the
            // database.
            await manager.UpdateAsync(dal.Dal, transmission);
        }

        /// <summary>
        /// Create a weighing ticket request object
        /// </summary>
        /// <param name="palette">Palette</param>
        /// <param name="weight">Palette weight information</param>
        /// <param name="transmission">Record of transmissions information</param>
        /// <returns></returns>
        private async Task<WeighingTicket> CreateWeighingTicket(PaletteInfo palette, PaletteWeighingInfo weight, pmcutrf transmission)
        {
            // Caller and campaign are resolved again here, as in CreateTransportTicket, for the
            // tool lookup.
            var caller = await this.GetCaller();
            var vinitecaCampaign = await new VinitecaHelper(this.dal).GetCampaign(palette.Year);

            var vinitecaObjectsHelper = new VinitecaObjectsHelper(caller, vinitecaCampaign);
            // The tool comes from the palette's last used vehicle in the palette's campaign; its
            // ToolId goes into the ticket.
            var tool = await vinitecaObjectsHelper.GetTool(palette.LastUsedVehicle);

            // Unlike the transport ticket, the date is HarvestDate itself, and .Value throws when
            // it is null. int.Parse throws when VTKTRP_ID is empty or not an integer. The net
            // weight is sent as text.
            var ticket = new WeighingTicket()
            {
                Date = palette.HarvestDate.Value,
                EntityCode = await this.transcodifier.GetTarget(CodeType.VinitecaCenter, palette.ArrivalCenter),
                TransportTicketId = int.Parse(transmission.VTKTRP_ID),
                Weighing = weight.NetWeight.ToString(),
                Pallet = palette.ExternalCode,
                PalletId = palette.Identifier,
                ToolId = tool.ToolId,
                Parcels = new List<Parcel>()
            };
            
            // Same single-parcel layout as the transport ticket, with one crates unit line.
            ticket.Parcels.Add(new Parcel()
            {
                ParcelId = Guid.Parse(palette.VinitecaSurfaceIdentifier),
                Unity = new List<ParcelUnity>()
            });
            ticket.Parcels[0].Unity.Add(new ParcelUnity()
            {
                Quantity = palette.CratesCount,
                QuantityType = CratesUnit
            });

            // Get weighing ticket identifier for updates
            if (!string.IsNullOrEmpty(transmission.VTKPES_ID)) {
                // Makes the body refer to the existing weighing ticket; SendWeight sets the same
                // value again after this returns.
                ticket.Identifier = int.Parse(transmission.VTKPES_ID);
            }

            return ticket;
        }
        
        #endregion
    }
}
