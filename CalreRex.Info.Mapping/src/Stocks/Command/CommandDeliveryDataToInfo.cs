/*
 * Copies a pcstliv delivery row into a new StockCommandDeliveryInfo and turns the stored TYPADR_SE
 * text into a DeliveryAddressType with EnumHelper.ToEnum. StockCommandInfoToFullCommandData writes
 * the enum back as EnumHelper.Description text.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Tools;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class CommandDeliveryDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pcstliv, StockCommandDeliveryInfo>
{
	protected override StockCommandDeliveryInfo DoTransformation(
		pcstliv source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			AddressType = EnumHelper.ToEnum<DeliveryAddressType>(source.TYPADR_SE),
			Observations = source.OBSERV_SE,
			PreparationObservations = source.OBSPRE_SE,
			Vehicle = source.NUMVEH_SE,
			Carrier = source.CODTRS_TS,
			CustomsDocumentNumber = source.NUMDSA_SE
		};
}
