/*
 * Builds the top-level StockCommandInfo from a pcstent header row and nests CODTYP_CS and
 * NUMERO_SE into one Number object. Two private switches decode the stored state codes, which
 * mirror those written by StockCommandInfoToFullCommandData. Any unlisted code throws, so a new
 * state has to be added on both sides.
 */
using System;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class CommandHeaderDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pcstent, StockCommandInfo>
{
	protected override StockCommandInfo DoTransformation(
		pcstent source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			Identifier = source.IDTCSE_SE,
			Company = source.CODSOC_SO,
			Number =
				new()
				{
					DocumentType = source.CODTYP_CS,
					Number = source.NUMERO_SE
				},
			Model = source.CODMOD_MS,
			Label = source.LIBCSE_SE,
			CommandDate = source.DATCSE_SE,
			MovementDate = source.DATMVT_SE,
			PhysicalDeposit = source.DEPPHY_SE,
			DutyDeposit = source.DEPDRT_SE,
			Third = source.CODTIE_TI,
			AnnexThird = source.TIEANX_SE,
			State =
				MapCommandState(source.ETATCD_SE),
			BillingStatus =
				MapBillingStatus(source.ETATFA_SE),
			ExternalReference =
				source.REFEXT_SE,
			DeliveryNoteEdited = source.BLEDIT_SE,
			PreparationNoteEdited = source.BPEDIT_SE,
			MovementBillIdentifier = source.IDTMVT_ME,
			DutyMovementBillIdentifier = source.IDTMDR_SE,
			ComponentMovementBillIdentifier = source.IDTMCM_SE,
			CreationTrace = source.QCREAT_XX,
			ModificationTrace = source.QMODIF_XX,
			ValidationTrace = source.QVALID_XX
		};

	/// <summary>
	/// In both switches the empty string means no state, and "VAL", for example, gives Validated. A
	/// null input does not match "" and falls to the throwing arm, whose message then shows empty
	/// quotes.
	/// </summary>
	private CommandState MapCommandState(string state) =>
		state switch
		{
			"" => CommandState.None,
			"VAL" => CommandState.Validated,
			"LIV" => CommandState.Delivery,
			_ => throw new InvalidOperationException($"Unknown command state '{state}'")
		};

	private BillingStatus MapBillingStatus(string state) =>
		state switch
		{
			"" => BillingStatus.None,
			"NFA" => BillingStatus.NotBillable,
			"FAC" => BillingStatus.Billable,
			_ => throw new InvalidOperationException($"Unknown billing state '{state}'")
		};
}
