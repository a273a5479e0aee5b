/*
 * Exposes the palette operations of harvest follow-up as HTTP endpoints: listing, reading,
 * creating, updating, deleting, bulk editing, transferring and synchronizing palettes, plus their
 * actions, criteria, weighings and batches. Each endpoint builds short-lived business workers from
 * the injected data access object and mediator and hands them the route, query and body values.
 * Most write endpoints wrap the worker calls between OpenTransactionAsync and
 * CommitTransactionAsync on dal.Dal, so several steps persist as one unit. The validation
 * endpoints run the same workers inside a transaction that they then roll back, merging caught
 * validation errors into one result. Read endpoints turn a missing result into
 * DataNotFoundException.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Batches;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Business.HarvestFollowUp.Sync;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;

using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Business;
using Id.Service;
using Id.Service.Base;
using Id.Service.Impl;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;


namespace CalreRex.Info.Service.Impl.HarvestFollowUp
{
    /// <summary>
    /// ApiController enables automatic body binding and model-state checks for the complex
    /// parameters below; every route here is relative to the PaletteCueilletteServices prefix.
    /// </summary>
    [ApiController]
    [Route("PaletteCueilletteServices")]
    [ApiExplorerSettings(GroupName = "Harvest follow up")]
    public class HarvestFollowUpPaletteServices : ControllerBase, IHarvestFollowUpPaletteServices
    {
        #region Private fields

        /// <summary>
        /// Data access object handed to every worker built in this controller; its Dal member
        /// carries the transaction calls that frame the write endpoints.
        /// </summary>
        private IDalApports dal;
        /// <summary>
        /// Mediator passed to most workers; the validation endpoints pass null instead to the
        /// creator, updater, deleter and action creator, but still pass this instance to the
        /// weighing worker.
        /// </summary>
        private IMediator mediator;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal">Dal obj</param>
        /// <param name="mediator">Mediator to call other services</param>
        public HarvestFollowUpPaletteServices(IDalApports dal, IMediator mediator)
        {
            // Both dependencies come from the constructor and are only read afterwards, so every
            // worker built within one request shares the same data access object and its open
            // transaction.
            this.dal = dal;
            this.mediator = mediator;
        }

        #endregion Constructors

        #region Get one palette

        /// <summary>
        /// Gets all palettes for a year
        /// </summary>
        /// <param name="annee">Year searched</param>
        /// <param name="withInactive">Indicator for inactive palettes searching</param>
        /// <returns>Palettes found</returns>
        [HttpGet, Route("{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaletteInfo>> GetAll(string annee, [FromQuery] bool withInactive = false)
        {
            // PaletteFinder is built per call on the shared data access object; no transaction is
            // opened because this endpoint only reads.
            PaletteFinder finder = new(this.dal);
            PaletteFilter filter = new PaletteFilter { Year = annee, WithInactive = withInactive };
            // FindSimple receives the year taken from the route and the inactive flag, which
            // defaults to false when the query string omits it, so only active palettes come back
            // unless withInactive=true is sent.
            return await finder.FindSimple(filter);
        }

        /// <summary>
        /// Gets one palette by id
        /// </summary>
        /// <param name="annee">Year of searched palette</param>
        /// <param name="idt">Id of the palette to get</param>
        /// <param name="withActions">Indicator : complete entity with actions</param>
        /// <param name="withCriterion">Indicator : complete entity with criterion</param>
        /// <param name="withWeighing">Indicator : complete entity with current weighin</param>
        /// <param name="withWeighingHistory">Indicator : complete entity with weighing history</param>
        /// <returns>Found palette</returns>
        [HttpGet, Route("{annee}/{idt}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<FullPaletteInfo> GetPalette(string annee, string idt,
            [FromQuery(Name = "actions")] bool withActions = false, [FromQuery(Name = "criteres")] bool withCriterion = false,
            [FromQuery(Name = "pesee")] bool withWeighing = false, [FromQuery(Name = "historiquePesee")] bool withWeighingHistory = false)
        {
            // Each of the four flags maps to a query name (actions, criteres, pesee,
            // historiqueesee) and asks the reader to fill one extra part of the FullPaletteInfo;
            // all default to false, which gives only the base palette data.
            PaletteReader reader = new(this.dal);
            FullPaletteInfo result = await reader.GetPaletteInformations(annee, idt, withActions, withCriterion, withWeighing, withWeighingHistory);
            // A null from the reader means no palette for this year and identifier; it is turned
            // into DataNotFoundException, the case the 404 response describes.
            if (result == null)
            {
                throw new DataNotFoundException();
            }

            return result;
        }

        #endregion Get one palette

        #region CRUD

        /// <summary>
        /// Creates a palette
        /// </summary>
        /// <param name="palette">Palette to create</param>
        /// <returns>Created palette</returns>
        [HttpPost, Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaletteInfo> CreatePalette(PaletteHeaderInfo palette)
        {
            // The creator gets the mediator as well as the data access object, so its work can
            // reach other services through it.
            PaletteCreator worker = new(dal, mediator);
            // The transaction is opened before Create so that everything the creator writes is
            // committed together at the next step.
            await this.dal.Dal.OpenTransactionAsync();
            PaletteInfo result = await worker.Create(palette);
            await this.dal.Dal.CommitTransactionAsync();
            return result;
        }

        /// <summary>
        /// Creates a palette
        /// </summary>
        /// <param name="model">Palette to create</param>
        /// <returns>Created palette</returns>
        [HttpPost, Route("full/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaletteInfo> CreateFullPalette(CreateFullPaletteModel model)
        {
            // Creates a palette and, within the same transaction, its criteria, optional actions
            // and optional weighing, so the whole set is committed together by the final commit.
            PaletteCreator creator = new(dal, mediator);
            await this.dal.Dal.OpenTransactionAsync();
            PaletteInfo result = await creator.Create(model.Palette);
            // Criteria are written after the palette exists because they are keyed on result.Year
            // and result.Identifier, which only the created palette returns.
            await new PaletteCriteriaWorker(dal).CreateCriteria(result.Year, result.Identifier, model.Criteria);
            // Actions are optional: a null or empty list skips the action creator entirely.
            if (model.Actions != null && model.Actions.Count > 0)
            {
                PaletteActionCreator actionCreator = new(dal, mediator);
                // Pairs the new palette identifier with each action, giving the list of (palette
                // identifier, action) tuples that the multi-palette CreateAction overload takes;
                // for example two actions give two tuples, both carrying the new identifier.
                IList<Tuple<string, PaletteActionInfo>> actions = model.Actions.Select(action => new Tuple<string, PaletteActionInfo>(result.Identifier, action)).ToList();
                await actionCreator.CreateAction(result.Year, actions);
            }

            // Weighing is optional and, like the criteria, is keyed on the year and identifier of
            // the palette just created.
            if (model.Weighing != null)
            {
                await new PaletteWeighingWorker(dal, mediator).CreateWeighing(result.Year, result.Identifier, model.Weighing);
            }

            // The commit is reached only when every earlier step has completed without throwing.
            await this.dal.Dal.CommitTransactionAsync();
            return result;
        }

        /// <summary>
        /// Deletes on palette
        /// </summary>
        /// <param name="annee">Year of the palette to delete</param>
        /// <param name="idt">Identifier of the palette to delete</param>
        [HttpDelete, Route("{annee}/{idt}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Deletion cannot be done", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task DeletePalette(string annee, string idt)
        {
            // Single-palette delete reuses the list-based Delete by wrapping the one identifier in
            // a list.
            PaletteDeleter deleter = new(this.dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();
            // The deleter receives both the year and the identifier list; the 400 response covers
            // the case where deletion cannot be done.
            await deleter.Delete(annee, new List<string> { idt });
            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Deletes multiple palettes
        /// </summary>
        /// <param name="annee">Year of the palettes to delete</param>
        /// <param name="idents">Identifiers of the palettes to delete (comma separated list of identifiers)</param>
        [HttpDelete, Route("{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Deletion cannot be done", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task DeleteMultiPalette(string annee, [FromQuery] string idents)
        {
            PaletteDeleter deleter = new(this.dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();
            // The identifiers come from one comma-separated query value: idents=A1,B2,C3 gives the
            // list [A1, B2, C3], deleted together under the one transaction.
            await deleter.Delete(annee, new List<string>(idents.Split(',')));
            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Create multiples palettes
        /// </summary>
        /// <param name="palettes">List of palettes to create</param>
        /// <returns>Created palettes</returns>
        [HttpPost, Route("multi/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Deletion cannot be done", typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaletteInfo>> CreateMultiplePalettes(IList<PaletteHeaderInfo> palettes)
        {
            // Creates palettes one after another with a single creator; results are collected in
            // input order, so result[i] corresponds to palettes[i].
            PaletteCreator worker = new(this.dal, this.mediator);
            IList<PaletteInfo> result = new List<PaletteInfo>();

            await this.dal.Dal.OpenTransactionAsync();
            // Creation is sequential inside one transaction; if any Create throws, the loop stops
            // and the commit below is not reached.
            foreach (PaletteHeaderInfo p in palettes)
            {
                result.Add(await worker.Create(p));
            }

            // One commit for the whole list, so the created palettes persist together.
            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        /// Update a palette
        /// </summary>
        /// <param name="annee">Year of the palette to update</param>
        /// <param name="idt">Identifier of the palette to update</param>
        /// <param name="model">Changed palette properties</param>
        [HttpPut, Route("{annee}/{idt}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaletteInfo> UpdatePalette(string annee, string idt, UpdatePaletteModel model)
        {
            PaletteUpdater updater = new(dal, mediator);
            await this.dal.Dal.OpenTransactionAsync();
            // Only model.Palette, the header part of UpdatePaletteModel, is passed on; the updater
            // returns the updated palette, which is sent back to the caller.
            PaletteInfo result = await updater.Update(annee, idt, model.Palette);
            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        /// Update multipe palettes
        /// </summary>
        /// <param name="annee">Year of the palette to update</param>
        /// <param name="model">Palettes update information</param>
        [HttpPut, Route("{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task UpdateMultiPalette(string annee, UpdateMultiPaletteModel model)
        {
            // Multi-update goes through the overload that takes an array of palette entries for
            // one year.
            PaletteUpdater updater = new(this.dal, this.mediator);
            await this.dal.Dal.OpenTransactionAsync();
            // ToArray copies model.Palettes into the array form that this Update overload expects;
            // all entries share the route year.
            await updater.Update(annee, model.Palettes.ToArray());
            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Updates one palette with its criteria - weighing - and so on
        /// </summary>
        /// <param name="annee">Year of the palette</param>
        /// <param name="idt">Identifier of the palette</param>
        /// <param name="model">Updated palette infos</param>
        [HttpPut, Route("{annee}/{idt}/full/")]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task UpdateFullPalette(string annee, string idt, CreateFullPaletteModel model)
        {
            // Updates the header only when it is sent, then either replaces the criteria or
            // re-validates the stored ones, then records an optional weighing, all within one
            // transaction.
            PaletteUpdater updater = new(this.dal, this.mediator);
            await this.dal.Dal.OpenTransactionAsync();
            // A null Palette leaves the header as stored, and the criteria and weighing steps
            // still run.
            if (model.Palette != null)
            {
                // Builds a one-element list of (identifier, header) pairs so the list-based Update
                // overload can be reused for a single palette.
                IList<Tuple<string, PaletteHeaderInfo>> infos = new List<Tuple<string, PaletteHeaderInfo>>(1) { new Tuple<string, PaletteHeaderInfo>(idt, model.Palette) };
                await updater.Update(annee, infos);
            }

            // Exactly one of the two criteria branches runs: existing criteria are re-validated,
            // or the sent criteria are written.
            PaletteCriteriaWorker criteriaWorker = new(this.dal);
            // Null and empty criteria lists are treated alike: nothing new is written, and the
            // criteria already stored are re-checked against the palette as it now stands after
            // the header update.
            if (model.Criteria == null || model.Criteria.Count == 0)
            {
                // Reads the palette with only the criteria flag set (actions, weighing and
                // weighing history off), so that only the stored criteria are loaded for
                // validation.
                PaletteReader reader = new(this.dal);
                FullPaletteInfo info = await reader.GetPaletteInformations(annee, idt, false, true, false, false);
                await criteriaWorker.ValidateCriteria(annee, idt, info.Criteria);
            }
            else
            {
                // Non-empty criteria go through CreateCriteria for the same year and identifier.
                await criteriaWorker.CreateCriteria(annee, idt, model.Criteria);
            }

            // Weighing is recorded only when it is sent, after the header and criteria steps.
            if (model.Weighing != null)
            {
                await new PaletteWeighingWorker(this.dal, this.mediator).CreateWeighing(annee, idt, model.Weighing);
            }

            await this.dal.Dal.CommitTransactionAsync();
        }

        #endregion CRUD

        #region Search and bulk

        /// <summary>
        /// Find palettes that match a filter
        /// </summary>
        /// <param name="model">Filter model</param>
        /// <returns>Found palettes</returns>
        [HttpPost, Route("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<FullPaletteInfo>> FindPalettes(FindPalettesModel model)
        {
            PaletteFinder finder = new(this.dal);
            // Filter and options both come from the request body; no transaction is opened because
            // this is a read, and the finder returns full palette information.
            return await finder.Find(model.Filter, model.Options);
        }

        /// <summary>
        /// Bulk edit palettes (creation - update - remove)
        /// </summary>
        /// <param name="annee">Year of the palettes</param>
        /// <param name="model">Palettes to edit</param>
        [HttpPost, Route("{annee}/bulk/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task BulkEditPalettes(string annee, BulkEditPalettesModel model)
        {
            // Every worker is built once before the loop and reused for each entry, so all of them
            // share the data access object and the single transaction opened below.
            PaletteCreator creator = new(this.dal, this.mediator);
            PaletteUpdater updater = new(this.dal, this.mediator);
            PaletteDeleter deleter = new(this.dal, this.mediator);
            PaletteActionCreator actionCreator = new(this.dal, this.mediator);
            PaletteCriteriaWorker criteriaWorker = new(this.dal);
            PaletteWeighingWorker weighingWorker = new(this.dal, this.mediator);
            // All entries are applied in one transaction and committed once after the loop, so
            // entries processed earlier are not committed if a later entry throws.
            await this.dal.Dal.OpenTransactionAsync();
            foreach (BulkEditPaletteInfo pal in model.Palettes)
            {
                PaletteInfo palette;
                // An entry with a null or empty Identifier is a new palette; any other entry
                // updates the palette with that identifier in the route year.
                if (string.IsNullOrEmpty(pal.Identifier))
                {
                    // After either branch, palette holds the created or updated palette, and its
                    // Identifier keys the criteria, action and weighing steps that follow.
                    palette = await creator.Create(pal as PaletteHeaderInfo);
                }
                else
                {
                    palette = await updater.Update(annee, pal.Identifier, pal as PaletteHeaderInfo);
                }

                // Criteria are written only when the entry carries a list; a null list leaves the
                // stored criteria unchanged.
                if (pal.Criteria != null)
                {
                    await criteriaWorker.CreateCriteria(annee, palette.Identifier, pal.Criteria);
                }

                if (pal.Actions != null)
                {
                    foreach (PaletteActionInfo action in pal.Actions)
                    {
                        // Each action is routed by its ActionType code; the two codes handled
                        // below do not create an action record.
                        switch (action.ActionType)
                        {
                            // Actions of type "PES" are skipped in this loop; no action is created
                            // for them.
                            case "PES":
                                break;
                            // An action of type "SUP" deletes the palette just created or updated,
                            // by wrapping its identifier in a one-element list.
                            case "SUP":
                                await deleter.Delete(annee, new[] { palette.Identifier }.ToList());
                                break;
                            // Any other type creates the action on the palette through the
                            // single-action overload.
                            default:
                                await actionCreator.CreateAction(annee, palette.Identifier, action);
                                break;
                        }
                    }
                }

                // A weighing in the entry is recorded after the actions, keyed on the same palette
                // identifier.
                if (pal.Weighing != null)
                {
                    await weighingWorker.CreateWeighing(annee, palette.Identifier, pal.Weighing);
                }
            }

            // Single commit for the whole bulk request.
            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Transfers palettes from a year to another
        /// </summary>
        /// <param name="annee">New year of the palettes</param>
        /// <param name="model">Information on palettes to transfer</param>
        [HttpPost, Route("{annee}/transfert/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task TransferPalettes(string annee, PalettesTransferModel model)
        {
            // Here the transaction is opened before the worker is built, and both transfer steps
            // run inside it.
            await this.dal.Dal.OpenTransactionAsync();
            PalettesTransferWorker worker = new(this.dal, this.mediator);
            PalettesTransferResult result = await worker.Transfer(annee, model);
            // UpdateWeighingPalettes consumes the PalettesTransferResult returned by Transfer, so
            // the two calls must stay in this order; annee is the target year the palettes are
            // moved into.
            await worker.UpdateWeighingPalettes(annee, result);

            await this.dal.Dal.CommitTransactionAsync();
        }



        #endregion Search and bulk

        #region Creation validation

        /// <summary>
        /// Validates a palette creation data
        /// </summary>
        /// <param name="model">Palette information</param>
        [HttpPost, Route("validation")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ValidateCreatePalette(CreateFullPaletteModel model)
        {
            // Runs the real creation, criteria, action and weighing logic to collect validation
            // errors, then rolls everything back so nothing persists; the creator gets a null
            // mediator here.
            PaletteCreator creator = new(this.dal, null);

            // Here we need a transaction (as PaletteInfo are returned but never persisted)
            await this.dal.Dal.OpenTransactionAsync();

            ValidationResult result = new();
            // Validation errors raised by Create itself are not caught, so they leave the method
            // before the other checks run; the created palette only supplies the Year and
            // Identifier that the following checks use.
            PaletteInfo palette = await creator.Create(model.Palette);

            // Criteria are checked only when a non-empty list is sent; a DataValidationException
            // is caught so the remaining checks still run.
            if (model.Criteria != null && model.Criteria.Count > 0)
            {
                try
                {
                    await new PaletteCriteriaWorker(this.dal).ValidateCriteria(palette.Year, palette.Identifier, model.Criteria);
                }
                catch (DataValidationException dve)
                {
                    // Merge adds this check's errors to the shared result, so several failures are
                    // reported together instead of only the first.
                    result.Merge(dve.Result);
                }
            }

            if (model.Actions != null && model.Actions.Count > 0)
            {
                try
                {
                    // The actions are actually created against the palette created above, with a
                    // null mediator; the rollback further down discards them.
                    PaletteActionCreator actionCreator = new(this.dal, null);
                    IList<Tuple<string, PaletteActionInfo>> actions = model.Actions.Select(action => new Tuple<string, PaletteActionInfo>(palette.Identifier, action)).ToList();
                    await actionCreator.CreateAction(palette.Year, actions);
                }
                catch (DataValidationException dve)
                {
                    result.Merge(dve.Result);
                }
            }

            if (model.Weighing != null)
            {
                try
                {
                    // The weighing worker offers a Validate method, so unlike the actions, the
                    // weighing is checked without being created.
                    await new PaletteWeighingWorker(this.dal, this.mediator).Validate(palette.Year, palette.Identifier, model.Weighing);
                }
                catch (DataValidationException dve)
                {
                    result.Merge(dve.Result);
                }
            }

            // The rollback discards the palette and actions created above, whatever the validation
            // outcome.
            await this.dal.Dal.RollbackTransactionAsync();

            // When any check added errors, they are thrown together as one
            // DataValidationException, after the rollback.
            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }

        /// <summary>
        /// Validates update palette information
        /// </summary>
        /// <param name="annee">Year of the palette</param>
        /// <param name="idt">Identifier of the palette</param>
        /// <param name="model">Palette information</param>
        [HttpPut, Route("{annee}/{idt}/validation/")]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ValidateUpdatePalette(string annee, string idt, CreateFullPaletteModel model)
        {
            // Validates an update by running the real header update on a list of (identifier,
            // header) pairs, then checking criteria and weighing, all inside a transaction that is
            // rolled back; the updater gets a null mediator.
            PaletteUpdater updater = new(this.dal, null);

            // Here we need a transaction (as PaletteInfo are returned but never persisted)
            await this.dal.Dal.OpenTransactionAsync();

            ValidationResult result = new();
            // Unlike the create validation, the header step is itself wrapped in try/catch, so its
            // errors are merged with those of the later checks.
            if (model.Palette != null)
            {
                try
                {
                    IList<Tuple<string, PaletteHeaderInfo>> infos = new List<Tuple<string, PaletteHeaderInfo>>();
                    infos.Add(new Tuple<string, PaletteHeaderInfo>(idt, model.Palette));
                    await updater.Update(annee, infos);
                }
                catch (DataValidationException dve)
                {
                    result.Merge(dve.Result);
                }
            }

            // Criteria are validated whenever the list is not null, including an empty list; the
            // create validation skips an empty list.
            if (model.Criteria != null)
            {
                try
                {
                    await new PaletteCriteriaWorker(this.dal).ValidateCriteria(annee, idt, model.Criteria);
                }
                catch (DataValidationException dve)
                {
                    result.Merge(dve.Result);
                }
            }

            if (model.Weighing != null)
            {
                try
                {
                    await new PaletteWeighingWorker(this.dal, this.mediator).Validate(annee, idt, model.Weighing);
                }
                catch (DataValidationException dve)
                {
                    result.Merge(dve.Result);
                }
            }

            // The header update applied above is undone by the rollback, leaving the stored
            // palette unchanged.
            await this.dal.Dal.RollbackTransactionAsync();

            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }

        /// <summary>
        /// Validate the delete of a palette
        /// </summary>
        /// <param name="annee">Year of the palette to delete</param>
        /// <param name="idt">Identifier of the palette to delete</param>
        [HttpDelete, Route("{annee}/{idt}/validation")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Deletion cannot be done", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task ValidateDeletePalette(string annee, string idt)
        {
            // Runs the real deletion with a null mediator and then rolls it back; a deletion that
            // cannot be done surfaces as the exception the deleter throws, and the route answers
            // normally otherwise.
            PaletteDeleter deleter = new(this.dal, null);

            await this.dal.Dal.OpenTransactionAsync();
            await deleter.Delete(annee, new List<string> { idt });
            // The rollback is reached only if Delete did not throw, which is what marks the
            // deletion as allowed.
            await this.dal.Dal.RollbackTransactionAsync();
        }

        #endregion Creation validation

        #region Palettes actions

        /// <summary>
        /// Lists the actions of one palette after checking that the palette exists and belongs to
        /// the route year.
        /// </summary>
        [HttpGet, Route("{annee}/{idt}/actions/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaletteActionInfo>> GetPaletteActions(string annee, string idt)
        {
            // The palette header is fetched by identifier alone through the palette manager; the
            // year is compared separately on the next line.
            pmcupal palHeader = await ManagerFactory.GetManager<IPaletteManager>().GetByCode(this.dal.Dal, new PalettePk { Identifier = idt }).GetObjectAsync();
            // A missing header, or one whose ANNEEV_XX differs from the route year, is reported as
            // not found; for example, a palette stored under another year queried with a different
            // year gives 404.
            if (palHeader == null || !palHeader.ANNEEV_XX.Equals(annee))
            {
                throw new DataNotFoundException();
            }

            // A generic reading helper maps pmcuact rows to PaletteActionInfo; uint is its third
            // type argument.
            ReadingServiceHelper<PaletteActionInfo, pmcuact, uint> helper = new();
            FindOptions options = new();
            // Filters the action rows on column IDTPAL_MP equal to the palette identifier, so only
            // this palette's actions are returned.
            options.AddCriterion(Criteria.Equals("IDTPAL_MP", idt));
            return await helper.GetAllWithOptions(this.dal.Dal, options);
        }

        /// <summary>
        /// Returns one action, checking both that the palette exists in the route year and that the
        /// action belongs to that palette.
        /// </summary>
        [HttpGet, Route("{annee}/{idt}/actions/{actionIdt}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaletteActionInfo> GetPaletteSingleAction(string annee, string idt, string actionIdt)
        {
            // Same existence and year check as the action list endpoint.
            pmcupal palHeader = await ManagerFactory.GetManager<IPaletteManager>().GetByCode(this.dal.Dal, new PalettePk { Identifier = idt }).GetObjectAsync();
            if (palHeader == null || !palHeader.ANNEEV_XX.Equals(annee))
            {
                throw new DataNotFoundException();
            }

            ReadingServiceHelper<PaletteActionInfo, pmcuact, uint> helper = new();
            // The action is looked up by its own identifier only, independently of the palette.
            PaletteActionInfo result = await helper.GetByCode(this.dal.Dal, new PaletteActionKey { Identifier = actionIdt });
            // An action that exists but belongs to another palette is reported as not found, so a
            // palette's route cannot reach another palette's actions.
            if (result == null || !result.PaletteIdentifier.Equals(idt))
            {
                throw new DataNotFoundException();
            }

            return result;
        }

        /// <summary>
        /// Creates one action on one palette from model.Action inside a transaction and returns the
        /// created action.
        /// </summary>
        [HttpPost, Route("{annee}/{idt}/actions/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaletteActionInfo> CreateAction(string annee, string idt, CreateActionModel model)
        {
            // The action creator is built before the transaction opens; only the CreateAction call
            // below runs inside it.
            PaletteActionCreator actionCreator = new(this.dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            PaletteActionInfo result = await actionCreator.CreateAction(annee, idt, model.Action);

            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        /// Creates actions on multiple palettes (same actions for many palettes)
        /// </summary>
        /// <param name="annee">Year</param>
        /// <param name="model">Palettes actions to create</param>
        /// <returns>Created actions</returns>
        [HttpPost, Route("{annee}/actions/multi/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaletteActionInfo>> CreateActionOnMultiplePalettes(string annee, CreateActionOnMultiplePalettesModel model)
        {
            // Applies one action to several palettes, first grouping them into a new batch when
            // CreateBatch is set.
            PaletteBatchWorker worker = new(this.dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            // When CreateBatch is false, no batch is created and the action keeps whatever
            // BatchIdentifier it came with.
            if (model.CreateBatch)
            {
                // The batch takes the route year and the action's arrival center after
                // MappingTools.HandleString; all listed palettes go into this one batch.
                BatchPalettesHeaderInfo batchHeader = new() { Year = annee, Center = MappingTools.HandleString(model.Action.ArrivalCenter) };
                BatchPalettesInfo batch = await worker.CreateBatch(batchHeader, model.Palettes);
                // Writes the new batch identifier into the shared action before the actions are
                // created, so every action created below carries it.
                model.Action.BatchIdentifier = batch.Identifier;
            }

            PaletteActionCreator actionCreator = new(this.dal, this.mediator);
            // The same action model is applied to each palette in model.Palettes; the result lists
            // the created actions.
            IList<PaletteActionInfo> result = await actionCreator.CreateActionOnPalettes(annee, model.Palettes, model.Action);

            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        /// Creates multiple actions on palettes
        /// </summary>
        /// <param name="annee">Year</param>
        /// <param name="model">Palettes actions to create</param>
        /// <returns>Created actions</returns>
        [HttpPost, Route("{annee}/actions/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaletteActionInfo>> CreateActionsOnPalettes(string annee, CreateActionsOnPalettesModel model)
        {
            PaletteBatchWorker worker = new(this.dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();

            // When CreateBatch is set, one batch is created per distinct arrival center, and each
            // action is stamped with the batch of its center before any action is created.
            if (model.CreateBatch)
            {
                // Maps the processed arrival center to its batch; first it holds unsaved headers
                // that collect palette identifiers, then the created batches.
                IDictionary<string, BatchPalettesInfo> lots = new Dictionary<string, BatchPalettesInfo>();
                foreach (Tuple<string, PaletteActionInfo> act in model.Data)
                {
                    string center = MappingTools.HandleString(act.Item2.ArrivalCenter);
                    // Groups by center: with data (P1, center A), (P2, center B), (P3, center A),
                    // this loop yields batch A with [P1, P3] and batch B with [P2].
                    if (lots.TryGetValue(center, out BatchPalettesInfo? lot))
                    {
                        lot.PalettesIdentifiers.Add(act.Item1);
                    }
                    else
                    {
                        BatchPalettesInfo newLot = new() { Year = annee, Center = center, PalettesIdentifiers = new List<string>() };
                        newLot.PalettesIdentifiers.Add(act.Item1);
                        lots.Add(center, newLot);
                    }
                }

                // Each collected header is created as a batch with its own gathered identifiers,
                // and the dictionary entry for that center is replaced by the created batch, which
                // carries the Identifier.
                foreach (BatchPalettesInfo lotHeader in lots.Values)
                {
                    BatchPalettesInfo lot = await worker.CreateBatch(lotHeader, lotHeader.PalettesIdentifiers);
                    // Overwrites an existing key only, so the dictionary ends with one created
                    // batch per center.
                    lots[lotHeader.Center] = lot;
                }

                // Second pass over the data: the center is computed with the same HandleString
                // call as in the grouping pass, so each lookup finds the batch created for it.
                foreach (Tuple<string, PaletteActionInfo> act in model.Data)
                {
                    string center = MappingTools.HandleString(act.Item2.ArrivalCenter);
                    BatchPalettesInfo lot = lots[center];
                    act.Item2.BatchIdentifier = lot.Identifier;
                }
            }

            // Actions are created only after all batch identifiers are set, using the list
            // overload with (palette identifier, action) pairs.
            PaletteActionCreator actionCreator = new(this.dal, this.mediator);
            IList<PaletteActionInfo> result = await actionCreator.CreateAction(annee, model.Data);

            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        #endregion Palettes actions

        #region Palettes criteria

        /// <summary>
        /// Creates criteria for a palette
        /// </summary>
        /// <param name="annee">Year of the palette</param>
        /// <param name="idt">Identifier of the palette</param>
        /// <param name="model">Criteria to create</param>
        [HttpPost, Route("{annee}/{idt}/criteres/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task CreatePaletteCriteria(string annee, string idt, CreatePaletteCriteriaModel model)
        {
            // Writes the sent criteria for one palette inside a transaction; the worker takes only
            // the data access object, not the mediator.
            PaletteCriteriaWorker worker = new(this.dal);
            await this.dal.Dal.OpenTransactionAsync();
            await worker.CreateCriteria(annee, idt, model.Criteria);
            await this.dal.Dal.CommitTransactionAsync();
        }

        /// <summary>
        /// Gets palette criterions
        /// </summary>
        /// <param name="annee">Year of the palette</param>
        /// <param name="idt">Identifier of the palette</param>
        /// <returns>Palette criteria</returns>
        [HttpGet, Route("{annee}/{idt}/criteres/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaletteCriterionInfo>> GetPaletteCriteria(string annee, string idt)
        {
            // Only the active criteria are requested from the criteria header manager; a null
            // result becomes a 404.
            PaletteCriteria result = await ManagerFactory.GetManager<IPaletteCriteriaHeaderManager>().GetActiveCriteria(this.dal.Dal, annee, idt);
            if (result == null)
            {
                throw new DataNotFoundException();
            }

            // Maps the pmcucrq rows held by the criteria header into PaletteCriterionInfo objects
            // for the response.
            return MapperFacade.MapList<pmcucrq, PaletteCriterionInfo>(result.Criteria);
        }

        #endregion Palettes criteria

        #region Palettes weighing

        /// <summary>
        /// Creates the weighing of a palette
        /// </summary>
        /// <param name="annee">Year of the palette</param>
        /// <param name="idt">Id of the palette</param>
        /// <param name="model">Weighing values</param>
        /// <returns>Created weighing</returns>
        [HttpPost, Route("{annee}/{idt}/pesee/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaletteWeighingInfo> CreatePaletteWeighing(string annee, string idt, CreatePaletteWeighingModel model)
        {
            // Records a weighing for one palette inside a transaction and returns the created
            // weighing.
            PaletteWeighingWorker worker = new(this.dal, this.mediator);

            await this.dal.Dal.OpenTransactionAsync();
            PaletteWeighingInfo result = await worker.CreateWeighing(annee, idt, model.Weighing);
            await this.dal.Dal.CommitTransactionAsync();

            return result;
        }

        /// <summary>
        /// Returns the weighing that the weighing worker finds for the palette, reading without a
        /// transaction.
        /// </summary>
        [HttpGet, Route("{annee}/{idt}/pesee/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaletteWeighingInfo> GetPaletteWeighing(string annee, string idt)
        {
            PaletteWeighingWorker worker = new(this.dal, this.mediator);
            PaletteWeighingInfo result = await worker.GetWeighingForPalette(annee, idt);
            // A null weighing, including for a palette that has none, is reported as not found.
            if (result == null)
            {
                throw new DataNotFoundException();
            }

            return result;
        }

        #endregion Palettes weighing

        #region Synchronization

        /// <summary>
        /// Synchronizes palettes in a year
        /// </summary>
        /// <param name="annee">Year of the palettes to synchronize</param>
        /// <param name="model">Synchronization model</param>
        /// <returns>Synchronization result</returns>
        [HttpPost, Route("{annee}/sync/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaletteSyncResult>> SyncPalettes(string annee, SyncPalettesModel model)
        {
            // The synchronizer is bound to the data access object, the route year and the
            // mediator; this endpoint opens no transaction of its own, and model.SyncInfos is
            // passed as is, with one PaletteSyncResult per palette in the returned list.
            Synchronizer synchronizer = new(this.dal, annee, this.mediator);
            return await synchronizer.Sync(model.SyncInfos);
        }

        #endregion Synchronization
    }
}
