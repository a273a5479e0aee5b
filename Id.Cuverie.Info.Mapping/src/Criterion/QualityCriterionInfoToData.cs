/*
 * Maps a QualityCriterionInfo onto a pcritqu row for insert or update. With an
 * UpdateMappingContext, the existing entity is changed in place; otherwise a new row is created
 * with the code, an active flag of true and an empty order. Only the descriptive fields and
 * constraints are written after that, so an existing row keeps its code, active flag and order.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Criterion;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.Criterion
{
    public class QualityCriterionInfoToData : AbstractGenericMapper<QualityCriterionInfo, pcritqu>
    {
        protected override pcritqu DoTransformation(QualityCriterionInfo source, IMappingContext? context)
        {
            pcritqu data = context is UpdateMappingContext<pcritqu> ctx
                ? ctx.Data
                : new pcritqu
                {
                    CODCRQ_CQ = source.Code,
                    ACTIVE_XX = MappingTools.BoolToString(true),
                    ORDRES_XX = "",
                };

            data.LIBCRQ_CQ = MappingTools.HandleString(source.Label);
            data.LIBRED_CQ = MappingTools.HandleString(source.ShortLabel);
            data.TYPDON_CQ = EnumHelper.Description(source.DataType);
            // When Constraints is missing, both lengths become 0, null bounds go to HandleString,
            // and BlockedValue is written as false.
            data.LONENT_CQ = source.Constraints?.Integerlength ?? 0;
            data.LONDEC_CQ = source.Constraints?.DecimalLength ?? 0;
            data.VALMIN_CQ = MappingTools.HandleString(source.Constraints?.MinValue);
            data.VALMAX_CQ = MappingTools.HandleString(source.Constraints?.MaxValue);
            data.VALBLQ_CQ = MappingTools.BoolToString(source.Constraints?.BlockedValue ?? false);
            data.TYPTIE_CQ = MappingTools.HandleString(source.ThirdType);
            data.CCRQAS_CQ = MappingTools.HandleString(source.AssociatedValueCode);
            data.EDTPLC_CQ = MappingTools.BoolToString(source.EditShippingPlan);
            data.CTLCFR_CQ = MappingTools.BoolToString(source.LiberationControlSubmit);
            data.CTLALO_CQ = MappingTools.BoolToString(source.LocationHelperControl);

            return data;
        }
    }
}
