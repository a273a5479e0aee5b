/*
 * Copies a pcstfac billing row into a new StockCommandBillingInfo and turns the stored TYPTIE_SE
 * text into a ShortThirdType through EnumHelper.ToEnum. StockCommandInfoToFullCommandData writes
 * that enum back with EnumHelper.Description.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Tools;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class CommandBillingDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pcstfac, StockCommandBillingInfo>
{
	protected override StockCommandBillingInfo DoTransformation(
		pcstfac source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			BillingCompany = source.SOCFAC_SE,
			ThirdType =
				EnumHelper.ToEnum<ShortThirdType>(source.TYPTIE_SE),
			Timeline = source.CODECH_EC,
			BillingYear = source.ANNFAC_SE,
			BillIdentifier = source.IDTCAL_CE
		};
}
