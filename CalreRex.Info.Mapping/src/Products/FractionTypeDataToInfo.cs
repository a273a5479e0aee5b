/*
 * Copies a pfratyp row into a new FractionTypeInfo. The stored GENTFR_TF text becomes a
 * FractionTypeGender through EnumHelper.ToEnum, and FractionTypeInfoToData writes it back with
 * EnumHelper.Description.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Products;
using Id.Common.Tools;
using IdCommonMapping = Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Products;

public class FractionTypeDataToInfo
	: IdCommonMapping.AbstractGenericMapper<pfratyp, FractionTypeInfo>
{
	protected override FractionTypeInfo DoTransformation(
		pfratyp source,
		IdCommonMapping.IMappingContext context) =>
		new()
		{
			ActiveData = source.ACTIVE_XX,
			Code = source.CODTFR_TF,
			CreationTrace = source.QCREAT_XX,
			Gender = EnumHelper.ToEnum<FractionTypeGender>(source.GENTFR_TF),
			Label = source.LIBTFR_TF,
			ManageClaim = source.GESREV_TF,
			ModificationTrace = source.QMODIF_XX,
			Order = source.ORDRES_XX,
			ShortLabel = source.LIBRED_TF
		};
}
