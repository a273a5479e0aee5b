/*
 * Writes a FractionTypeInfo onto a pfratyp row, reusing the row from an update context or creating
 * one. It then overwrites the editable fields, stores the gender as EnumHelper.Description text
 * and stamps a new modification trace.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;
using Id.Common.Tools;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Products;

public class FractionTypeInfoToData
	: IdCommonMapping.AbstractGenericMapper<
		FractionTypeInfo,
		pfratyp
	>
{
	protected override pfratyp DoTransformation(
		FractionTypeInfo source,
		IdCommonMapping.IMappingContext context)
	{
		pfratyp result = null!;
		// On update neither CODTFR_TF nor QCREAT_XX is written; both are set only when a new row
		// is built.
		if (context is UpdateMappingContext<pfratyp> mappingContext)
		{
			result = mappingContext.Data;
		}
		else
		{
			result =
				new pfratyp()
				{
					CODTFR_TF = source.Code,
					QCREAT_XX = Utils.GetTrace()
				};
		}

		result.ACTIVE_XX =
			source.ActiveData;
		result.GENTFR_TF =
			EnumHelper.Description(source.Gender);
		result.GESREV_TF =
			source.ManageClaim;
		result.LIBRED_TF =
			source.ShortLabel;
		result.LIBTFR_TF =
			source.Label;
		result.ORDRES_XX =
			source.Order;
		result.QMODIF_XX = Utils.GetTrace();

		return result;
	}
}
