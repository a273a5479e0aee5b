/*
 * Splits a StockCommandInfo back into the FullCommandData bundle of header, delivery, billing,
 * export, article and component rows. Only the header uses an
 * UpdateMappingContext<FullCommandData> and is edited in place; every other row is built new.
 * Delivery, billing, export, article and component rows carry source.Identifier as IDTCSE_SE,
 * while duty rows link to their article through IDTCSA_SA. Enum values go back to text through the
 * private switches or EnumHelper.Description, and strings pass through HandleString.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using static CalreRex.Data.Entities.Manager.Stocks.Command.FullCommandData;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Mapping;
using Id.Common.Tools;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class StockCommandInfoToFullCommandData
	: IdCommonMapping.AbstractGenericMapper<
		StockCommandInfo,
		FullCommandData
	>
{
	/// <summary>
	/// Apart from the header, a null part on the info side yields a null part here.
	/// </summary>
	protected override FullCommandData DoTransformation(
		StockCommandInfo source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			Header =
				CreateHeader(source, context),
			Delivery =
				CreateDelivery(source, context),
			Billing =
				CreateBilling(source, context),
			Export =
				CreateExport(source, context),
			Articles =
				CreateArticles(source, context),
			Components =
				CreateComponents(source, context)
		};

	private pcstent CreateHeader(
		StockCommandInfo source,
		IdCommonMapping.IMappingContext context)
	{
		// If an update context holds a header, that existing pcstent is modified and returned. A
		// non-update context, a null Data or a null Header falls back to a new row carrying the
		// info's Identifier. On update, IDTCSE_SE is left as stored.
		var header =
			(context as UpdateMappingContext<FullCommandData>)?.Data?.Header
			?? CreateNewHeader(source);
		header.CODSOC_SO =
			source.Company.HandleString();
		header.CODTYP_CS =
			source.Number.DocumentType.HandleString();
		header.NUMERO_SE =
			source.Number.Number.HandleString();
		header.CODMOD_MS =
			source.Model.HandleString();
		header.LIBCSE_SE = source.Label.HandleString();
		header.DATCSE_SE = source.CommandDate;
		header.DATMVT_SE = source.MovementDate;
		header.DEPPHY_SE = source.PhysicalDeposit.HandleString();
		header.DEPDRT_SE = source.DutyDeposit.HandleString();
		header.CODTIE_TI = source.Third.HandleString();
		header.TIEANX_SE = source.AnnexThird.HandleString();
		// These codes must match the ones CommandHeaderDataToInfo accepts, or reading the row back
		// throws.
		header.ETATCD_SE = MapCommandState(source.State);
		header.ETATFA_SE =
			MapBillingStatus(source.BillingStatus);
		header.REFEXT_SE =
			source.ExternalReference.HandleString();
		header.BLEDIT_SE = source.DeliveryNoteEdited;
		header.BPEDIT_SE = source.PreparationNoteEdited;
		header.IDTMVT_ME =
			source.MovementBillIdentifier.HandleString();
		header.IDTMDR_SE =
			source.DutyMovementBillIdentifier.HandleString();
		header.IDTMCM_SE =
			source.ComponentMovementBillIdentifier.HandleString();
		// The traces are copied from the info as given, unlike the fraction mappers, which
		// generate a modification trace with Utils.GetTrace.
		header.QCREAT_XX =
			source.CreationTrace.HandleString();
		header.QMODIF_XX =
			source.ModificationTrace.HandleString();
		header.QVALID_XX =
			source.ValidationTrace.HandleString();
		return header;
	}

	/// <summary>
	/// This is the inverse of MapBillingStatus in CommandHeaderDataToInfo: None becomes the empty
	/// string, so it reads back as None.
	/// </summary>
	private string MapBillingStatus(
		BillingStatus billingStatus) =>
		billingStatus switch
		{
			BillingStatus.None => "",
			BillingStatus.NotBillable => "NFA",
			BillingStatus.Billable => "FAC"
		};

	private string MapCommandState(
		CommandState state) =>
		state switch
		{
			CommandState.None => "",
			CommandState.Validated => "VAL",
			CommandState.Delivery => "LIV"
		};

	/// <summary>
	/// Called only when no existing header is available. It sets just the identifier, and
	/// CreateHeader fills in the rest.
	/// </summary>
	private pcstent CreateNewHeader(
		StockCommandInfo source) =>
		new()
		{
			IDTCSE_SE = source.Identifier
		};

	/// <summary>
	/// Delivery, billing and export rows are always new objects keyed by the command Identifier;
	/// the context is not consulted for them.
	/// </summary>
	private pcstliv? CreateDelivery(
		StockCommandInfo source,
		IdCommonMapping.IMappingContext context)
	{
		if (source.DeliveryInformations == null)
		{
			return null;
		}

		// AddressType is stored as EnumHelper.Description text, which CommandDeliveryDataToInfo
		// reads back with EnumHelper.ToEnum.
		var result =
			new pcstliv()
			{
				IDTCSE_SE = source.Identifier,
				TYPADR_SE =
					EnumHelper.Description(
						source.DeliveryInformations.AddressType),
				OBSERV_SE =
					source.DeliveryInformations.Observations
						.HandleString(),
				OBSPRE_SE =
					source.DeliveryInformations.PreparationObservations
						.HandleString(),
				NUMDSA_SE =
					source.DeliveryInformations.CustomsDocumentNumber
						.HandleString(),
				NUMVEH_SE =
					source.DeliveryInformations.Vehicle.HandleString(),
				CODTRS_TS =
					source.DeliveryInformations.Carrier.HandleString()
			};
		return result;
	}

	private pcstfac? CreateBilling(
		StockCommandInfo source,
		IdCommonMapping.IMappingContext context)
	{
		if (source.BillInformations == null)
		{
			return null;
		}

		var result =
			new pcstfac()
			{
				IDTCSE_SE = source.Identifier,
				TYPTIE_SE =
					EnumHelper.Description(
						source.BillInformations.ThirdType),
				SOCFAC_SE =
					source.BillInformations.BillingCompany.HandleString(),
				CODECH_EC =
					source.BillInformations.Timeline.HandleString(),
				ANNFAC_SE =
					source.BillInformations.BillingYear.HandleString(),
				IDTCAL_CE =
					source.BillInformations.BillIdentifier.HandleString()
			};
		return result;
	}

	private pcstexp? CreateExport(
		StockCommandInfo source,
		IdCommonMapping.IMappingContext context)
	{
		if (source.Export == null)
		{
			return null;
		}

		var result =
			new pcstexp()
			{
				IDTCSE_SE = source.Identifier,
				CODFOM_EC = source.Export.Format.HandleString(),
				DATHEU_XX = source.Export.ExportTimestamp,
				CODUTI_UT = source.Export.User.HandleString()
			};
		return result;
	}

	/// <summary>
	/// A null article list gives null, but an empty one gives an empty list.
	/// </summary>
	private IList<CommandArticle>? CreateArticles(
		StockCommandInfo source,
		IdCommonMapping.IMappingContext context)
	{
		if (source.Articles == null)
		{
			return null;
		}

		var result = new List<CommandArticle>();
		foreach (var article in source.Articles)
		{
			// Each entry pairs a new pcstart row keyed to the command with its duty rows. A
			// missing quantity or price is stored as 0, and the decimal-to-double cast may round
			// values with more significant digits than a double holds.
			result.Add(
				new()
				{
					Article =
						new pcstart()
						{
							IDTCSE_SE = source.Identifier,
							IDTCSA_SA = article.Identifier,
							NUMLIG_SA = article.LineNumber,
							CODART_AR =
								article.Article.HandleString(),
							CODEMP_EM =
								article.Location.HandleString(),
							CODLOT_LS =
								article.Batch.HandleString(),
							ANNEEV_XX =
								article.Year.HandleString(),
							QUANTI_SA =
								(double)(article.Quantity ?? 0),
							PRIXHT_SA =
								(double)(article.UnitPrice ?? 0),
							LIBELL_SA =
								article.Label.HandleString()
						},
					DutyArticles =
						CreateDutyArticles(source, article, context)
				}
			);
		}
		return result;
	}

	/// <summary>
	/// Duty rows hang on their article through IDTCSA_SA = article.Identifier, not on the command;
	/// a null list yields null.
	/// </summary>
	private IList<pcstdrt>? CreateDutyArticles(
		StockCommandInfo source,
		StockCommandArticleInfo article,
		IdCommonMapping.IMappingContext context)
	{
		if (article.DutyArticles == null)
		{
			return null;
		}

		var result = new List<pcstdrt>();
		foreach (var dutyArticle in article.DutyArticles)
		{
			result.Add(
				new()
				{
					IDTCSA_SA = article.Identifier,
					IDTCSD_SD = dutyArticle.Identifier,
					NUMLIG_SD = dutyArticle.LineNumber,
					CODART_AR =
						dutyArticle.Article.HandleString(),
					CODLOT_LS =
						dutyArticle.Batch.HandleString(),
					ANNEEV_XX =
						dutyArticle.Year.HandleString(),
					QUANTI_SD =
						(double)dutyArticle.Quantity
				}
			);
		}
		return result;
	}

	/// <summary>
	/// Component rows link directly to the command through IDTCSE_SE. As with articles, a null list
	/// yields null, an empty list yields an empty one, and a missing quantity is stored as 0.
	/// </summary>
	private IList<pcstcmp>? CreateComponents(
		StockCommandInfo source,
		IdCommonMapping.IMappingContext context)
	{
		if (source.Components == null)
		{
			return null;
		}

		var result = new List<pcstcmp>();
		foreach (var component in source.Components)
		{
			result.Add(
				new()
				{
					IDTCSE_SE = source.Identifier,
					IDTCSC_SC = component.Identifier,
					NUMLIG_SC = component.LineNumber,
					CODART_AR =
						component.Article.HandleString(),
					CODLOT_LS =
						component.Batch.HandleString(),
					CODEMP_EM =
						component.Location.HandleString(),
					ANNEEV_XX =
						component.Year.HandleString(),
					QUANTI_SC =
						(double)(component.Quantity ?? 0),
					LIBELL_SC =
						component.Label.HandleString()
				}
			);
		}
		return result;
	}
}
