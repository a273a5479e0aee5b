/*
 * Assembles a complete StockCommandInfo from a FullCommandData bundle. The constructor fetches one
 * mapper per part from a MapperFactory. The header mapper creates the result object, and the
 * delivery, billing and export infos plus the article and component lists are then attached to it.
 * Each article goes through the CommandArticle mapper, which in turn maps that article's duty
 * rows.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using static CalreRex.Data.Entities.Manager.Stocks.Command.FullCommandData;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks.Command;

public class FullCommandDataToInfo
	: IdCommonMapping.AbstractGenericMapper<
		FullCommandData,
		StockCommandInfo>
{
	/// <summary>
	/// The six part mappers are resolved once at construction and reused for every transformation.
	/// </summary>
	private readonly IdCommonMapping.
		IGenericMapper<
			pcstent,
			StockCommandInfo
		> headerMapper;
	private readonly IdCommonMapping.
		IGenericMapper<
			pcstliv,
			StockCommandDeliveryInfo
		> deliveryMapper;
	private readonly IdCommonMapping.
		IGenericMapper<
			pcstfac,
			StockCommandBillingInfo
		> billingMapper;
	private readonly IdCommonMapping.
		IGenericMapper<
			pcstexp,
			StockCommandExportInfo
		> exportMapper;
	private readonly IdCommonMapping.
		IGenericMapper<
			CommandArticle,
			StockCommandArticleInfo
		> articleMapper;
	private readonly IdCommonMapping.
		IGenericMapper<
			pcstcmp,
			StockCommandComponentInfo
		> componentMapper;

	public FullCommandDataToInfo()
	{
		var mapperFactory =
			new IdCommonMapping.MapperFactory();
		headerMapper =
			mapperFactory
				.GetMapper<pcstent, StockCommandInfo>();
		deliveryMapper =
			mapperFactory
				.GetMapper<pcstliv, StockCommandDeliveryInfo>();
		billingMapper =
			mapperFactory
				.GetMapper<pcstfac, StockCommandBillingInfo>();
		exportMapper =
			mapperFactory
				.GetMapper<pcstexp, StockCommandExportInfo>();
		articleMapper =
			mapperFactory
				.GetMapper<
					CommandArticle,
					StockCommandArticleInfo
				>();
		componentMapper =
			mapperFactory
				.GetMapper<
					pcstcmp,
					StockCommandComponentInfo
				>();
	}

	protected override StockCommandInfo DoTransformation(
		FullCommandData source,
		IdCommonMapping.IMappingContext context)
	{
		// The header mapper runs first because it creates the object that every other part is
		// attached to.
		var record =
			headerMapper.Transform(source.Header);
		record.DeliveryInformations =
			deliveryMapper.Transform(source.Delivery);
		record.BillInformations =
			billingMapper.Transform(source.Billing);
		record.Export =
			exportMapper.Transform(source.Export);

		record.Articles =
			MapArticles(source);
		record.Components =
			MapComponents(source);
		return record;
	}

	private IList<StockCommandArticleInfo>? MapArticles(
		FullCommandData source)
	{
		// Null and empty lists both come back as null. StockCommandInfoToFullCommandData turns an
		// empty info list into an empty data list, so an empty list does not survive a round trip
		// unchanged.
		if (source.Articles == null
			|| source.Articles.Count == 0)
		{
			return null;
		}

		var result =
			new List<StockCommandArticleInfo>();
		foreach (var article in source.Articles)
		{
			result.Add(
				articleMapper.Transform(article));
		}
		return result;
	}

	private IList<StockCommandComponentInfo>? MapComponents(
		FullCommandData source)
	{
		// Components follow the same null-for-empty rule as articles.
		if (source.Components == null
			|| source.Components.Count == 0)
		{
			return null;
		}

		var result =
			new List<StockCommandComponentInfo>();
		foreach (var component in source.Components)
		{
			result.Add(
				componentMapper.Transform(component));
		}
		return result;
	}
}
