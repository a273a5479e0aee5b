/*
 * Serves HTTP endpoints that read, create, update, delete and validate stock movement pieces
 * ("bon"). Every endpoint first checks the current user's rights through an AuthorizationEvaluator
 * built on dalBase, then works through dal. The write endpoints open a transaction on dal.Dal,
 * load or build a Piece, hand it to PieceHandler and commit at the end. Quantities are tied to
 * each article's default unit (CODUNI_UF): Get converts stored quantities from it into a requested
 * unit, while submit and update convert incoming quantities into it through ConvertQuantities.
 * Delete and validate find the piece either by its stored identifier or by its external
 * identifier, depending on StockIdentifierType.
 */
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Business.Stocks;
using CalreRex.Info.Model.Stocks;
using CalreRex.Info.Service.Stocks;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Manager.Articles;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using BriroDor.Base;
using CalreRex.Common.Tools.Common;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using Id.Security.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Exceptions.Data;

namespace CalreRex.Info.Service.Impl.Stocks;

[ApiController]
[Route("StockPieceServices")]
[ApiExplorerSettings(GroupName = "Stocks")]
public class StockPieceServices: ControllerBase, IStockPieceServices
{
	/// <summary>
	/// Used only to build the authorization checks; all loading, saving, unit conversion and
	/// transactions go through dal.
	/// </summary>
	private IDalBase dalBase;
	private IDalApports dal;

	public StockPieceServices(IDalBase dalBase, IDalApports dal)
		: base()
	{
		this.dalBase = dalBase;
		this.dal = dal;
	}

	[HttpDelete]
	[Route("bon/{idt}")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If user cannot access to this option")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, Description = "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task DeletePiece(string idt, [FromQuery] StockIdentifierType idtType = StockIdentifierType.Current)
	{
		// Wraps the path segment and the query type into the body form, so both delete routes
		// share the same lookup and delete logic.
		var convertedIdt = new StockPieceIdentifier()
		{
			IdentifierType = idtType,
			Identifier = idt
		};
		await DeletePieceWithIdentifier(convertedIdt);
	}

	[HttpDelete]
	[Route("bon/")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If user cannot access to this option")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, Description = "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task DeletePieceWithIdentifier([FromBody] StockPieceIdentifier idt)
	{
		var auth = new AuthorizationEvaluator(dalBase);
		// The rights check runs before the transaction opens, so a refused user throws before any
		// data is touched. Delete, Get and validate check "PT_BMVTDB#STD", while submit and update
		// check "PT_BONMVT".
		await auth.CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_BMVTDB#STD");

		// If the piece is not found, the DataNotFoundException below leaves the method before
		// CommitTransactionAsync is reached.
		await dal.Dal.OpenTransactionAsync();
		var pieceMgr = ManagerFactory.GetManager<IMovementPieceManager>();
		Piece? piece;
		// Any type other than Current is looked up by the external identifier.
		if (idt.IdentifierType == StockIdentifierType.Current)
		{
			// For Current the lookup is on IDTMVT_ME. Every other identifier type falls into the
			// else branch and searches EXTIDT_ME.
			piece = await pieceMgr.LoadPiece(dal.Dal, "IDTMVT_ME", idt.Identifier);
			if (piece == null)
				throw new DataNotFoundException("No piece with identifier " + idt.Identifier);
		}
		else
		{
			piece = await pieceMgr.LoadPiece(dal.Dal, "EXTIDT_ME", idt.Identifier);
			if (piece == null)
				throw new DataNotFoundException("No piece with external identifier " + idt.Identifier);
		}
		var handler = new PieceHandler(dal);
		await handler.Delete(piece);
		// The commit is reached only after handler.Delete has completed without throwing.
		await dal.Dal.CommitTransactionAsync();
	}

	[HttpGet]
	[Route("bon/{idt}")]
	[SwaggerResponse(200)]
	[SwaggerResponse(403, "If user cannot access to this option")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, Description = "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task<StockMovementsPiece> Get(string idt, [FromQuery] string? unite = null)
	{
		var auth = new AuthorizationEvaluator(dalBase);
		await auth.CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_BMVTDB#STD");

		// This lookup uses the two-argument LoadPiece with the raw idt and takes no identifier
		// type, unlike delete and validate.
		var piece = await ManagerFactory.GetManager<IMovementPieceManager>().LoadPiece(dal.Dal, idt);
		if (piece == null)
			throw new DataNotFoundException();
		var result = new MapperFactory().GetMapper<Piece, StockMovementsPiece>(true).Transform(piece);
		// The article cache is created per request and is queried once per movement by article
		// code.
		var articlesCache = BriroDor.Base.ManagerFactory.CreateDataCache<particl, IArticleManager>(dal.Dal);

		if (!string.IsNullOrEmpty(unite))
		{
			// Convert quantities using unit parameter
			var converter = new UnitConverter(dal);
			foreach (var mvt in result.Movements)
			{
				mvt.Unit = unite;
				var article = await articlesCache.Get(new ArticlePk { Code = mvt.Article }); ;
				// The stored quantity is in the article's default unit and is converted into the
				// requested unit. Each movement is relabelled with that unit even when it equals
				// the article's own unit.
				mvt.Quantity = await converter.Convert(mvt.Quantity, article.CODUNI_UF, mvt.Unit, true);
			}
		}
		else
		{
			// Set unit to default unit of the article 
			foreach (var mvt in result.Movements)
			{
				var article = await articlesCache.Get(new ArticlePk { Code = mvt.Article });
				// Quantities are returned unconverted, labelled with the unit they are stored in.
				mvt.Unit = article.CODUNI_UF;
			}
		}

		return result;
	}

	[HttpPost]
	[Route("bon/")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If user cannot access to this option")]
	[SwaggerResponse(405, Description = "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task<string> SubmitPiece(StockMovementsPiece piece)
	{
		var auth = new AuthorizationEvaluator(dalBase);
		await auth.CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_BONMVT");

		await dal.Dal.OpenTransactionAsync();
		var handler = new PieceHandler(dal);
		
		// the piece could be sent with idt = null
		// or idt != null but the referred piece could not exit -> get will return null, this is acceptable
		var p = await handler.GetExistingPiece(piece);
		if (p == null)
		{
			// A new piece gets one trace value for both creation and modification, so the two
			// start out equal.
			p = MapperFacade.Map<StockMovementsPiece, Piece>(piece);
			p.Bill.QCREAT_XX = Utils.GetTrace();
			p.Bill.QMODIF_XX = p.Bill.QCREAT_XX;
		}
		else
		{
			// Only the label, the date and the lines are replaced on an existing piece. Its other
			// bill fields, including the creation trace, are kept. Its lines are entirely replaced
			// by the mapped request lines.
			p.Bill.LIBMVT_ME = piece.Label;
			p.Bill.DATMVT_ME = MappingTools.ToDateOnly(piece.MovementDate);
			p.Lines = MapperFacade.MapList<StockMovementInfo, MovementLine>(piece.Movements);
			p.Bill.QMODIF_XX = Utils.GetTrace();
		}
		// This must run after p.Lines is assigned, because ConvertQuantities writes into p.Lines
		// by index.
		await ConvertQuantities(piece, p);

		await handler.SavePiece(p);

		await dal.Dal.CommitTransactionAsync();
		// Returns the IDTMVT_ME of the saved bill, read after SavePiece.
		return p.Bill.IDTMVT_ME;
	}

	[HttpPut]
	[Route("bon/{idt}")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If user cannot access to this option")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, Description = "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task UpdatePiece(string idt, StockMovementsPiece piece)
	{
		var auth = new AuthorizationEvaluator(dalBase);
		await auth.CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_BONMVT");

		await dal.Dal.OpenTransactionAsync();
		// The route idt overrides any identifier in the body, so GetExistingPiece searches for the
		// piece named in the URL. Unlike SubmitPiece, a missing piece throws (404) instead of
		// being created.
		piece.Identifier = idt;
		var handler = new PieceHandler(dal);
		var p = await handler.GetExistingPiece(piece);
		if (p == null)
			throw new DataNotFoundException();
		p.Bill.LIBMVT_ME = piece.Label;
		p.Bill.DATMVT_ME = MappingTools.ToDateOnly(piece.MovementDate);
		p.Lines = MapperFacade.MapList<StockMovementInfo, MovementLine>(piece.Movements);
		p.Bill.QMODIF_XX = Utils.GetTrace();

		await ConvertQuantities(piece, p);

		await handler.SavePiece(p);

		await dal.Dal.CommitTransactionAsync();
	}

	/// <summary>
	/// Pairs piece.Movements[i] with p.Lines[i] by position, so it assumes p.Lines was mapped from
	/// piece.Movements in the same order and with the same count. Lines with an empty Unit keep the
	/// quantity produced by the mapper. For example, a line with Quantity 2 in line.Unit is
	/// converted into the article's CODUNI_UF, and the result is cast to double and stored in
	/// QUANTI_MD.
	/// </summary>
	private async Task ConvertQuantities(StockMovementsPiece piece, Piece p)
	{
		var converter = new UnitConverter(dal);
		var articlesCache = BriroDor.Base.ManagerFactory.CreateDataCache<particl, IArticleManager>(dal.Dal);

		// Convert quantities in default unit of the article
		for (var i = 0; i < piece.Movements.Count; i++)
		{
			var line = piece.Movements[i];
			if (!string.IsNullOrEmpty(line.Unit))
			{
				var article = await articlesCache.Get(new ArticlePk { Code = line.Article });
				p.Lines[i].Ligne.QUANTI_MD = (double)await converter.Convert(line.Quantity, line.Unit, article.CODUNI_UF, true);
			}
		}
	}
	[HttpPost]
	[Route("bon/validate/{idt}")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If user cannot access to this option")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, Description = "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task ValidatePiece(string idt, StockIdentifierType idtType = StockIdentifierType.Current)
	{
		// Same wrapping as DeletePiece, so both validate routes share ValidatePieceWithIdentifier.
		var convertedIdt = new StockPieceIdentifier()
		{
			IdentifierType = idtType,
			Identifier = idt
		};

		await ValidatePieceWithIdentifier(convertedIdt);
	}
	[HttpPost]
	[Route("bon/validate/")]
	[SwaggerResponse(200)]
	[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
	[SwaggerResponse(403, "If user cannot access to this option")]
	[SwaggerResponse(404, "Entity does not exist with given code")]
	[SwaggerResponse(405, Description = "Api key or user token is invalid / expired")]
	[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
	public async Task ValidatePieceWithIdentifier(StockPieceIdentifier idt)
	{
		var auth = new AuthorizationEvaluator(dalBase);
		// Validation checks the same right as delete and Get, not the one used by submit and
		// update.
		await auth.CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_BMVTDB#STD");

		await dal.Dal.OpenTransactionAsync();
		var handler = new PieceHandler(dal);
		var pieceMgr = ManagerFactory.GetManager<IMovementPieceManager>();
		Piece? piece;
		// Same lookup as in DeletePieceWithIdentifier: IDTMVT_ME for Current, and EXTIDT_ME for
		// any other type.
		if (idt.IdentifierType == StockIdentifierType.Current)
		{
			piece = await pieceMgr.LoadPiece(dal.Dal, "IDTMVT_ME", idt.Identifier);
			if (piece == null)
				throw new DataNotFoundException("No piece with identifier " + idt.Identifier);
		}
		else
		{
			piece = await pieceMgr.LoadPiece(dal.Dal, "EXTIDT_ME", idt.Identifier);
			if (piece == null)
				throw new DataNotFoundException("No piece with external identifier " + idt.Identifier);
		}
		// Validate is called without await, and the commit follows once it returns.
		handler.Validate(piece);
		await dal.Dal.CommitTransactionAsync();
	}
}
