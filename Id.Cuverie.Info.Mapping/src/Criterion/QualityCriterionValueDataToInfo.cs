/*
 * Maps a pcritva row to a QualityCriterionValueInfo. Criterion code, value code, label, associated
 * value and grouping are copied, while the location-helper exclusion and active columns go through
 * MappingTools.StringToBool.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Criterion;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Criterion
{
    public class QualityCriterionValueDataToInfo : AbstractGenericMapper<pcritva, QualityCriterionValueInfo>
    {
        protected override QualityCriterionValueInfo DoTransformation(pcritva source, IMappingContext? context)
        {
            return new QualityCriterionValueInfo()
            {
                CriterionCode = source.CODCRQ_CQ,
                ValueCode = source.CODVAL_CQ,
                Label = source.LIBVAL_CQ,
                AssociatedValueCode = source.CVALAS_CQ,
                Grouping = source.GRPCRQ_CQ,
                ExcludeLocationHelper = MappingTools.StringToBool(source.EXCALO_CQ),
                ActiveData = MappingTools.StringToBool(source.ACTIVE_XX),
            };
        }
    }
}
