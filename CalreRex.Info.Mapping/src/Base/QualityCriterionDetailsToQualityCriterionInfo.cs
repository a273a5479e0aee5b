/*
 * Combines a criterion row and its value rows into one QualityCriterionInfo. The pcritqu part is
 * mapped through MapperFacade with the same context, then the value list is built here and
 * attached to that result.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class QualityCriterionDetailsToQualityCriterionInfo : AbstractGenericMapper<QualityCriterionDetails, QualityCriterionInfo>
{
    protected override QualityCriterionInfo DoTransformation(QualityCriterionDetails source, IMappingContext context)
    {
        var result = MapperFacade.Map<pcritqu, QualityCriterionInfo>(source.Criterion, context);

        // Values is set after the facade mapping, which does not fill it.
        result.Values = this.MapValues(source.Values);

        return result;
    }

    /// <summary>
    /// A null list gives null and an empty list gives an empty list, so callers can tell the two
    /// apart; each pcritva yields the same code and label pair that QualityCriterionValueDataToInfo
    /// maps.
    /// </summary>
    private IList<QualityCriterionValueInfo> MapValues(IList<pcritva> values)
    {
        if (values == null)
        {
            return null;
        }

        IList<QualityCriterionValueInfo> result = new List<QualityCriterionValueInfo>();
        foreach (var value in values)
        {
            result.Add(
                new QualityCriterionValueInfo()
                {
                    Code = value.CODVAL_CQ,
                    Label = value.LIBVAL_CQ,
                });
        }

        return result;
    }
}
