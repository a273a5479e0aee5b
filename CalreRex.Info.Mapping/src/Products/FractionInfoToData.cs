/*
 * Writes a FractionInfo onto a pfracti row. It reuses the row carried by an update context or else
 * creates a new one, then copies the editable fields and stamps a fresh modification trace.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Products;

public class FractionInfoToData
	: IdCommonMapping.AbstractGenericMapper<
		FractionInfo,
		pfracti
	>
{
	protected override pfracti DoTransformation(
		FractionInfo source,
		IdCommonMapping.IMappingContext context)
	{
		pfracti result = null!;
		// Only the creation branch sets QCREAT_XX, so an update keeps the stored creation trace.
		if (context is UpdateMappingContext<pfracti> mappingContext)
		{
			result = mappingContext.Data;
		}
		else
		{
			result =
				new()
				{
					CODFRA_FR = source.Code,
					QCREAT_XX = Utils.GetTrace()
				};
		}

		result.ACTIVE_XX =
			source.ActiveData;
		result.CODFRA_FR =
			source.Code;
		result.LIBFRA_FR =
			source.Label;
		result.LIBRED_FR =
			source.ShortLabel;
		result.ORDRES_XX =
			source.Order;
		result.QMODIF_XX =
			Utils.GetTrace();
		result.TOTFRA_FR =
			source.Total;

		return result;
	}
}
