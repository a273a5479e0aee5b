/*
 * Copies a pfracti row field by field into a new FractionInfo and keeps the stored creation and
 * modification traces as they are, without reading the context; FractionInfoToData does the
 * reverse copy.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Products;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Products;

public class FractionDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pfracti, FractionInfo>
{
	protected override FractionInfo DoTransformation(
		pfracti source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			ActiveData = source.ACTIVE_XX,
			Code = source.CODFRA_FR,
			CreationTrace = source.QCREAT_XX,
			Label = source.LIBFRA_FR,
			ModificationTrace = source.QMODIF_XX,
			Order = source.ORDRES_XX,
			ShortLabel = source.LIBRED_FR,
			Total = source.TOTFRA_FR
		};
}
