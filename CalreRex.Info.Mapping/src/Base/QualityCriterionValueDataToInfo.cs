/*
 * Maps a pcritva row to a QualityCriterionValueInfo holding only its code and label, the same pair
 * QualityCriterionDetailsToQualityCriterionInfo builds inline for each value.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class QualityCriterionValueDataToInfo : AbstractGenericMapper<pcritva, QualityCriterionValueInfo>
{
    protected override QualityCriterionValueInfo DoTransformation(pcritva source, IMappingContext context)
    {
        return
            new QualityCriterionValueInfo()
            {
                Code = source.CODVAL_CQ,
                Label = source.LIBVAL_CQ,
            };
    }
}
