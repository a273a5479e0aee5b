/*
 * Maps a QualityCriterionValueInfo onto a pcritva row, reusing the entity of an
 * UpdateMappingContext or creating a new one marked active. Codes, label, associated value,
 * grouping and exclusion flag are written on both paths. ACTIVE_XX is set only on creation, so an
 * update keeps the stored active state.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Criterion;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Criterion
{
    public class QualityCriterionValueInfoToData : AbstractGenericMapper<QualityCriterionValueInfo, pcritva>
    {
        protected override pcritva DoTransformation(QualityCriterionValueInfo source, IMappingContext? context)
        {
            pcritva data = context is UpdateMappingContext<pcritva> ctx
                ? ctx.Data
                : new pcritva
                {
                    ACTIVE_XX = MappingTools.BoolToString(true),
                };

            data.CODCRQ_CQ = source.CriterionCode;
            data.LIBVAL_CQ = source.Label;
            data.CVALAS_CQ = source.AssociatedValueCode;
            data.CODVAL_CQ = source.ValueCode;
            data.GRPCRQ_CQ = source.Grouping;
            data.EXCALO_CQ = MappingTools.BoolToString(source.ExcludeLocationHelper);

            return data;
        }
    }
}
