/*
 * Writes a QualityNotationInfo onto a pntqual record, updating the one from an
 * UpdateMappingContext<pntqual> or creating a new one keyed by Code.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class QualityNotationInfoToData : AbstractGenericMapper<QualityNotationInfo, pntqual>
{
    protected override pntqual DoTransformation(QualityNotationInfo source, IMappingContext context)
    {
        pntqual data;

        // The pattern test is false for a null context, so null also creates a new record.
        if (context is UpdateMappingContext<pntqual> updateContext)
        {
            data = updateContext.Data;
        }
        else
        {
            // The creation trace is stamped only for new records, so updates keep the original
            // one.
            data = new pntqual()
            {
                CODNOT_NQ = source.Code,
                QCREAT_XX = Utils.GetTrace()
            };
        }

        data.LIBNOT_NQ = MappingTools.HandleString(source.Label);
        data.LIBRED_NQ = MappingTools.HandleString(source.ShortLabel);
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        // The modification trace is refreshed on every mapping, for both new and updated records.
        data.QMODIF_XX = Utils.GetTrace();

        return data;
    }
}
