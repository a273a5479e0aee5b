/*
 * Handles single-command reads and the create, update, patch and delete operations for stock
 * commands. Each write checks rights, prepares the command, validates it, persists it through the
 * command header manager, regenerates or removes its movement pieces, and records a history entry
 * last. Updates and patches delete the stored command and recreate it after copying in the fields
 * the caller may not change. CompleteCommand must run before Validate, so that generated duty
 * lines, identifiers, line numbers and the document number exist when validation and saving
 * happen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Business.Stocks.Internal;
using CalreRex.Info.Business.Stocks.Validators;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Validation;
using Id.Common.Tools;
using Id.Common.Exceptions.Data;
using BriroDor.Base;
using SystemTextJsonPatch;
using Id.Service.Base;
using CalreRex.Info.Business.Stocks.Generators;
using CalreRex.Common.Tools.Common;

namespace CalreRex.Info.Business.Stocks
{
    public class StockCommandWorker
    {
        /// <summary>
        /// Passed to the duty article line generator in CompleteCommand; how it shapes duty lines
        /// is decided there.
        /// </summary>
        public DutyArticlesBehavior DutyLinesBehavior { get; set; }

        private readonly IDalApports dal;
        private readonly CommandRightsHelper rightsHelper;

        public StockCommandWorker (IDalApports dal, IDalBase dalBase)
        {
            this.dal = dal;
            rightsHelper = new CommandRightsHelper (dal, dalBase);
        }

        public async Task<StockCommandInfo> GetByCode (string identifier, bool withDetails)
        {
            await rightsHelper.CheckReadAccess ();

            // A missing command raises DataNotFoundException. Update, Delete and Patch load the
            // stored version through this method and inherit that behaviour and the read-rights
            // checks.
            var command = await ManagerFactory.GetManager<ICommandHeaderManager> ().CreateCommandLoader (dal.Dal).LoadCommand (identifier, withDetails)
                          ?? throw new DataNotFoundException ();

            await rightsHelper.CheckDataAccess (command);

            return MapperFacade.Map<FullCommandData, StockCommandInfo> (command);
        }

        public async Task<string> Create (StockCommandInfo command)
        {
            await rightsHelper.CheckWriteAccess (command);
            await CompleteCommand (command);
            await Validate (command);
            await DoCreate (command);
            // Validation failures throw before anything is stored; movements are generated only
            // once the command row exists.
            await GenerateMovements(command);
            await new StockCommandHistorizer (dal).Add (command, StockCommandHistorizer.HistoryType.Creation);
            return command.Identifier;
        }

        public async Task<string> Update (string id, StockCommandInfo command)
        {
            // Write access is checked on the incoming data and again on the stored version, so
            // both states must pass.
            await rightsHelper.CheckWriteAccess (command);

            var previous = await GetByCode (id, true);
            await rightsHelper.CheckWriteAccess (previous);

            await CompleteCommand (command, previous);
            await Validate (command, previous);
            // MergeCommands has copied previous's identifier into command, so the recreated
            // command keeps the same identity.
            var result = await DoUpdate (command, previous);
            await GenerateMovements (command);
            await new StockCommandHistorizer (dal).Add (command, StockCommandHistorizer.HistoryType.Update);
            return result;
        }

        private async Task GenerateMovements(StockCommandInfo command)
        {
            var generator = new StockCommandMovementGenerator(dal) { Command = command};
            await generator.Generate();
        }

        public async Task Delete (string identifier)
        {
            // Loaded with details; the movement bill identifiers used by RemoveMovements come from
            // this stored version, not from caller input.
            var command = await GetByCode (identifier, true);

            await rightsHelper.CheckDeletionAccess (command);
            await ValidateDeletion (command);
            await DoDelete (command);
            await RemoveMovements(command); 
            await new StockCommandHistorizer (dal).Add (command, StockCommandHistorizer.HistoryType.Deletion);
        }

        private async Task RemoveMovements(StockCommandInfo command)
        {
            // Keeps only the non-empty ones of the three movement bill identifiers. For example, a
            // command with only MovementBillIdentifier set deletes that single piece; with none
            // set, no PieceHandler is created.
            var movements = new[] { command.MovementBillIdentifier, command.ComponentMovementBillIdentifier, command.DutyMovementBillIdentifier }   
                .Where(x => !string.IsNullOrEmpty(x));
            
            if (!movements.Any())
            {
                return;
            }

            var montants = new PieceHandler(dal);

            await montants.Delete(movements);
        }

        private async Task DoCreate (StockCommandInfo command)
        {
            var item = MapperFacade.Map<StockCommandInfo, FullCommandData> (command);
            await ManagerFactory.GetManager<ICommandHeaderManager> ().CreateCommandAsync (dal.Dal, item);
        }

        private async Task CompleteCommand (StockCommandInfo command, StockCommandInfo? previous = null)
        {
            // Duty lines are generated first, so any lines added to command also receive
            // identifiers and line numbers in the loops below.
            await DutyArticlesLineGeneratorFacade.GenerateLines (dal, command, previous, DutyLinesBehavior);

            MergeCommands (command, previous);

            // A new command gets a fresh identifier, equal creation and modification traces, state
            // None and a billing status derived from modules and model. An update keeps the merged
            // values and only refreshes the modification trace.
            if (previous == null)
            {
                command.Identifier = IdGen.GetId ();
                command.CreationTrace = Common.Tools.Common.Utils.GetTrace ();
                command.ModificationTrace = command.CreationTrace;
                command.State = CommandState.None;
                command.BillingStatus = await GetBillingStatus (command);
            }
            else
            {
                command.ModificationTrace = Common.Tools.Common.Utils.GetTrace ();
            }

            // Every line, duty line and component gets a new identifier on each save, matching
            // DoUpdate's delete-and-recreate. Line numbers are one-based positions: the third
            // article gets 3, and duty lines restart at 1 under each article. The ushort cast
            // wraps beyond 65535 items.
            for (int i = 0; i < (command?.Articles?.Count ?? 0); i++)
            {
                command.Articles[i].Identifier = IdGen.GetId ();
                command.Articles[i].LineNumber = (ushort)(i + 1);

                for (int j = 0; j < (command.Articles[i]?.DutyArticles?.Count ?? 0); j++)
                {
                    command.Articles[i].DutyArticles[j].Identifier = IdGen.GetId ();
                    command.Articles[i].DutyArticles[j].LineNumber = (ushort)(j + 1);
                }
            }

            for (int i = 0; i < (command.Components?.Count ?? 0); i++)
            {
                command.Components[i].Identifier = IdGen.GetId ();
                command.Components[i].LineNumber = (ushort)(i + 1);
            }

            // Numbering happens last and only for new commands; updates keep the number copied
            // from previous.
            if (previous == null)
            {
                command.Number = await new CommandNumberGenerator (dal).CreateDocumentNumber (command);
            }
        }

        /// <summary>
        /// Overwrites the fields the caller cannot change with the stored ones: identity, number,
        /// edition flags, state, billing status, movement bill identifiers, and creation and
        /// validation traces. Caller bill information is kept, but its BillIdentifier is forced to
        /// the stored one; when the caller sends none, the stored block is reused whole.
        /// </summary>
        private void MergeCommands (StockCommandInfo command, StockCommandInfo? previous)
        {
            if (previous == null)
            {
                return;
            }

            command.Identifier = previous.Identifier;
            command.Number = previous.Number;
            command.DeliveryNoteEdited = previous.DeliveryNoteEdited;
            command.PreparationNoteEdited = previous.PreparationNoteEdited;
            command.State = previous.State;
            command.BillingStatus = previous.BillingStatus;
            command.MovementBillIdentifier = previous.MovementBillIdentifier;
            command.DutyMovementBillIdentifier = previous.DutyMovementBillIdentifier;
            command.ComponentMovementBillIdentifier = previous.ComponentMovementBillIdentifier;

            if(command.BillInformations == null && previous.BillInformations != null)
            {
                command.BillInformations = previous.BillInformations;
            }
            if (command.BillInformations != null && previous.BillInformations != null)
            {
                command.BillInformations.BillIdentifier = previous.BillInformations.BillIdentifier;
            }

            command.CreationTrace = previous.CreationTrace;
            command.ValidationTrace = previous.ValidationTrace;

        }

        /// <summary>
        /// Previous is null on create and the stored command on update. All errors are gathered in
        /// one ValidationResult and thrown together.
        /// </summary>
        private async Task Validate (StockCommandInfo command, StockCommandInfo? previous = null)
        {
            var validator = new StockCommandInfoValidator (dal) { Previous = previous };
            var result = new ValidationResult ();

            await validator.Validate (command, result);

            if (! result.IsValid)
            {
                throw new DataValidationException (result);
            }
        }

        /// <summary>
        /// An update is a delete of the stored rows followed by a create of the merged command
        /// under the same identifier.
        /// </summary>
        private async Task<string> DoUpdate (StockCommandInfo command, StockCommandInfo previous)
        {
            await DoDelete (command);
            await DoCreate (command);
            return command.Identifier;
        }

        private async Task ValidateDeletion (StockCommandInfo command)
        {
            var validator = new StockCommandInfoDeletionValidator (dal);

            var result = new ValidationResult ();

            await validator.Validate (command, result);

            if (! result.IsValid)
            {
                throw new DataValidationException (result);
            }
        }

        private async Task DoDelete (StockCommandInfo command)
        {
            await ManagerFactory.GetManager<ICommandHeaderManager> ().DeleteCommandAsync (dal.Dal, command.Identifier);
        }

        /// <summary>
        /// NotBillable when the tenant has neither the FAC nor the FSK module, or when no stock
        /// model has this code; otherwise the model's FACTUR_MS flag decides. For example, FAC
        /// present and FACTUR_MS true gives Billable.
        /// </summary>
        private async Task<BillingStatus> GetBillingStatus (StockCommandInfo command)
        {
            var manager = await ModulesManager.GetInstance (dal.Tenant);
            if (! manager.HasModule ("FAC") && ! manager.HasModule ("FSK"))
            {
                return BillingStatus.NotBillable;
            }

            var modelPK = new StockModelPk
            {
                Code = command.Model
            };

            var modele = await ManagerFactory.GetManager<IStockModelManager> ().GetByCode (dal.Dal, modelPK).ReadOnly ().GetObjectAsync ();
            if (modele == null)
            {
                return BillingStatus.NotBillable;
            }

            return modele.FACTUR_MS ? BillingStatus.Billable : BillingStatus.NotBillable;
        }

        public async Task<string> Patch (string id, JsonPatchDocument<StockCommandInfo> patch)
        {
            var previous = await GetByCode (id, true);

            await rightsHelper.CheckWriteAccess (previous);

            // The patch goes onto a clone, so previous stays as stored for merging and validation.
            // Patch errors are thrown before any further step.
            var newCommand = (StockCommandInfo)previous.Clone ();

            var result = new ValidationResult ();
            patch.CheckAndApply (newCommand, result);
            if (! result.IsValid)
            {
                throw new DataValidationException (result);
            }

            // Checked again on the patched result, because the patch may change fields the write
            // check depends on.
            await rightsHelper.CheckWriteAccess (newCommand);

            await CompleteCommand (newCommand, previous);
            await Validate (newCommand, previous);
            var saveResult = await DoUpdate (newCommand, previous);
            await GenerateMovements ( newCommand);
            await new StockCommandHistorizer (dal).Add (newCommand, StockCommandHistorizer.HistoryType.Update);
            return saveResult;
        }
    }
}
