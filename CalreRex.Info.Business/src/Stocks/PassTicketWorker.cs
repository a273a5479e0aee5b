/*
 * Creates, updates and deletes pass tickets against the data layer, and turns a bill of detail
 * lines into one ticket per line. Each write path first runs the matching validator, which gathers
 * failures into one result and throws a DataValidationException if any failed. It then maps
 * between the info model and the stored preplps row and calls the pass ticket manager. New tickets
 * get an identifier, a document type and a counter number when those are empty. The tickets of one
 * bill share a group identifier, and resubmitting the bill deletes its earlier tickets before
 * creating the new ones.
 */
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Business.Counter;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping.Stocks;
using CalreRex.Info.Model.Stocks;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Query;

namespace CalreRex.Info.Business.Stocks;

public class PassTicketWorker {

    private readonly IDalApports dal;
    /// <summary>
    /// Counter type looked up once per worker instance and reused by later creations on the same
    /// worker.
    /// </summary>
    private string pieceType;

    public PassTicketWorker(IDalApports dal) {
        this.dal = dal;
    }

    public async Task<PassTicketInfo> CreateReprise(PassTicketHeaderInfo header) {

        var reprise = MapperFacade.Map<PassTicketHeaderInfo, PassTicketInfo>(header);
        // Validation runs in create mode before the completion step, so the validator sees the
        // ticket with any empty identifier, type or number still empty.
        await ValidateReprise(reprise, false);
        await CompleteReprise(reprise);

        var data = MapperFacade.Map<PassTicketInfo, preplps>(reprise);
        await ManagerFactory.GetManager<IPassTicketManager>()
            .CreateAsync(dal.Dal, data).ConfigureAwait(false);

        // The returned ticket is mapped back from the row passed to CreateAsync, so it carries the
        // completed identifier, type and number.
        return MapperFacade.Map<preplps, PassTicketInfo>(data);
    }

    private async Task CompleteReprise(PassTicketInfo reprise) {

        if (string.IsNullOrEmpty(reprise.Identifier)) {
            reprise.Identifier = IdGen.GetId();
        }
        if (string.IsNullOrEmpty(reprise.DocumentType)) {
            reprise.DocumentType = await GetReprisePieceType();
        }
        // Relies on the document type set just above, since the counter is built from type and
        // company; Initialize has to run before Next.
        if (string.IsNullOrEmpty(reprise.DocumentNumber)) {
            var cpProvider = new StockCounterProvider(dal, reprise.DocumentType, reprise.Company);
            await cpProvider.Initialize();
            reprise.DocumentNumber = await cpProvider.Next();
        }
    }

    private async Task<string> GetReprisePieceType() {

        if (string.IsNullOrEmpty(pieceType)) {
            var type = await ManagerFactory.GetManager<IStockCounterTypeManager>()
                .DetermineType(dal.Dal, "RLP", "");
            // Without a counter type for the "RLP" code, creation stops with a validation error on
            // CODTYP_CS.
            if (type == null) {
                throw new DataValidationException(ValidationResult.Make("CODTYP_CS", "Pas de type de compteur pour les reprises", FailureLevel.Error));
            }

            pieceType = type.CODTYP_CS;
        }

        return pieceType;
    }

    public async Task DeleteReprise(string idt) {

        var manager = ManagerFactory.GetManager<IPassTicketManager>();
        var data = await manager.GetByCode(dal.Dal, new PassTicketPk { Identifier = idt }).GetObjectAsync();
        if (data == null) {
            throw new DataNotFoundException("Impossible de trouver la reprise avec l'identifiant " + idt);
        }

        var reprise = MapperFacade.Map<preplps, PassTicketInfo>(data);
        // A failed deletion check throws before DeleteAsync, so the row stays in place.
        await ValidateDeletion(reprise);

        await manager
            .DeleteAsync(dal.Dal, data).ConfigureAwait(false);
    }

    private async Task ValidateDeletion(PassTicketInfo reprise) {

        await ValidateDeletion([reprise]);
    }

    private async Task ValidateDeletion(IList<PassTicketInfo> reprises) {

        IAsyncValidator<PassTicketInfo> validator = new PassTicketDeletionValidator();
        ValidationResult result = new ValidationResult();
        // Every ticket writes into the same result, so the failures of all tickets are gathered
        // and one failing ticket blocks the whole batch.
        foreach (var reprise in reprises) {
            await validator.Validate(reprise, result);
        }

        if (!result.IsValid) {
            throw new DataValidationException(result);
        }
    }

    public async Task<PassTicketInfo> Update(string idt, PassTicketHeaderInfo reprise) {

        var manager = ManagerFactory.GetManager<IPassTicketManager>();
        var data = await manager.GetByCode(dal.Dal, new PassTicketPk { Identifier = idt }).GetObjectAsync();
        if (data == null) {
            throw new DataNotFoundException("Impossible de trouver la reprise avec l'identifiant " + idt);
        }

        var full = MapperFacade.Map<PassTicketHeaderInfo, PassTicketInfo>(reprise);
        // The header is validated in update mode, with the deducted state of the stored row. The
        // idt argument only selects the row, and nothing checks it against the header.
        if (string.IsNullOrEmpty(full.InvoiceIdentifier)) {
            // A header without an invoice identifier keeps the one stored on the row (IDTCAL_CE),
            // so validation and mapping see that value instead of an empty one.
            full.InvoiceIdentifier = data.IDTCAL_CE;
        }
        await ValidateReprise(full, true);

        // The stored row is passed as the update context, so the mapping starts from the existing
        // record rather than a blank one.
        var newData = MapperFacade.Map<PassTicketInfo, preplps>(full, new UpdateMappingContext<preplps>(data));

        await manager
            .UpdateAsync(dal.Dal, newData).ConfigureAwait(false);

        return MapperFacade.Map<preplps, PassTicketInfo>(newData);
    }

    /// <summary>
    /// isUpdate tells the validator whether it checks a new ticket or a change to a stored one.
    /// </summary>
    private async Task ValidateReprise(PassTicketInfo reprise, bool isUpdate) {

        IAsyncValidator<PassTicketInfo> validator = new PassTicketValidator(dal, isUpdate);
        ValidationResult result = new ValidationResult();
        await validator.Validate(reprise, result);

        if (!result.IsValid) {
            throw new DataValidationException(result);
        }
    }

    #region Piece
    /// <summary>
    /// Deletes every ticket already tied to this bill before creating new ones, so resubmitting a
    /// bill replaces its lines instead of adding to them. A bill that fails validation keeps its
    /// old tickets.
    /// </summary>
    public async Task<string> CreateOrUpdatePiece(PassTicketBillInfo piece) {        

        var details = await CreateDetailsFromPiece(piece);

        // The lookup comes after the new details were built and the bill validated, so an invalid
        // bill throws before anything is deleted.
        var existing = await GetExistingDetailsForPiece(piece);
        await DeleteExistingDetails(existing);

        // A bill with no detail lines still clears its earlier tickets, then returns null.
        if (details == null || details.Count == 0) {
            return null;
        }

        foreach (var reprise in details) {
            await CreateReprise(reprise);
        }

        // Every created ticket carries the same group identifier, so the first one's value
        // identifies the whole bill.
        return details.First().GroupIdentifier;
    }

    private async Task<IList<preplps>> GetExistingDetailsForPiece(PassTicketBillInfo bon) {

        var options = new FindOptions();
        // The group identifier takes precedence: a bill with both values set is matched on
        // IDTGRP_RL alone, and the external reference is used only when the identifier is empty.
        if (!string.IsNullOrEmpty(bon.Identifier)) {
            options.AddCriterion(Criteria.Equals("IDTGRP_RL", bon.Identifier));
        } else if (!string.IsNullOrEmpty(bon.ExternalIdentifier)) {
            options.AddCriterion(Criteria.Equals("REFEXT_RL", bon.ExternalIdentifier));
        } else {
            // Null means no earlier tickets can be matched, and DeleteExistingDetails then deletes
            // nothing.
            return null;
       }

        return await ManagerFactory.GetManager<IPassTicketManager>()
            .GetAllAsync(dal.Dal, options);
    }

    private async Task DeleteExistingDetails(IList<preplps> existing) {

        var repr = MapperFacade.MapList<preplps, PassTicketInfo>(existing);
        
        // Null or empty lists delete nothing; otherwise all tickets are validated together before
        // DeleteAllAsync removes any of them.
        if (existing != null && existing.Count > 0) {
            await ValidateDeletion(repr);
            await ManagerFactory.GetManager<IPassTicketManager>()
                .DeleteAllAsync(dal.Dal, existing).ConfigureAwait(false);
        }
    }

    private async Task<IList<PassTicketHeaderInfo>> CreateDetailsFromPiece(PassTicketBillInfo piece) {

        await ValidatePiece(piece);

        // A new bill gets one fresh id shared by all its lines; a bill that has an identifier
        // reuses it, so its lines stay under the group that GetExistingDetailsForPiece matches.
        var groupId = string.IsNullOrEmpty(piece.Identifier) ? IdGen.GetId() : piece.Identifier;

        var converter = new UnitConverter(dal);
        // Articles are cached by code, so several lines for the same article query the article
        // manager once per bill.
        var articleCache = new Cache<string, particl>();
        articleCache.OnMiss = async x => await ManagerFactory.GetManager<IArticleManager>()
           .GetByCode(dal.Dal, new ArticlePk { Code = x }).GetObjectAsync();

        var result = new List<PassTicketHeaderInfo>();
        foreach (var detail in piece.Details) {
            // A line without its own deposit falls back to the bill's deposit; date, company and
            // external reference always come from the bill.
            var reprise = new PassTicketHeaderInfo {
                Company = piece.Company,
                Deposit = string.IsNullOrEmpty(detail.Deposit) ? piece.Deposit : detail.Deposit,
                Date = piece.MovementDate,
                DutyArticle = detail.Article,
                Harvester = detail.Harvester,
                ExternalReference = piece.ExternalIdentifier,
                AvoidDeduction = false,
                GroupIdentifier = groupId
            };

            // Without a unit, the quantity is taken as it stands; with one, it is converted from
            // that unit to the article's CODUNI_UF unit, which needs the article loaded first.
            if (string.IsNullOrEmpty(detail.Unit)) {
                reprise.DutyQuantity = detail.Quantity;
            } else {
                var article = await articleCache.Get(reprise.DutyArticle);
                reprise.DutyQuantity = await converter.Convert(detail.Quantity, detail.Unit, article.CODUNI_UF, true);
            }

            result.Add(reprise);
        }

        return result;
    }

    private async Task ValidatePiece(PassTicketBillInfo piece) {

        IAsyncValidator<PassTicketBillInfo> validator = new PassTicketPieceValidator(dal);
        ValidationResult result = new ValidationResult();
        await validator.Validate(piece, result);

        if (!result.IsValid) {
            throw new DataValidationException(result);
        }
    }

    public async Task DeletePiece(PassTicketIdentifier idt) {

        // An empty identifier is rejected before any query runs.
        if (string.IsNullOrEmpty(idt.Identifier)) {
            throw new DataValidationException("L'identifiant du bon à supprimer est obligatoire");
        }

        var options = new FindOptions();
        // The identifier type picks the matched column: IDTRLE_RL for a single ticket, REFEXT_RL
        // for the external reference, IDTGRP_RL for a whole bill.
        switch (idt.IdentifierType) {

            case PassTicketIdentifierType.Internal: 
                options.AddCriterion(Criteria.Equals("IDTRLE_RL", idt.Identifier)); 
                break;
            case PassTicketIdentifierType.External:
                options.AddCriterion(Criteria.Equals("REFEXT_RL", idt.Identifier));
                break;
            case PassTicketIdentifierType.Group: 
                options.AddCriterion(Criteria.Equals("IDTGRP_RL", idt.Identifier));
                break;
        }

        var repr = await ManagerFactory.GetManager<IPassTicketManager>()
            .GetAllAsync(dal.Dal, options);

        // Matching tickets pass deletion validation together, and none is removed if any fails.
        await DeleteExistingDetails(repr);
    }

    /// <summary>
    /// Deletes every ticket of a bill through its group identifier.
    /// </summary>
    public async Task DeletePiece(string groupId) {

        await DeletePiece(new PassTicketIdentifier {
            IdentifierType = PassTicketIdentifierType.Group,
            Identifier = groupId
        });
    }
    #endregion
}
