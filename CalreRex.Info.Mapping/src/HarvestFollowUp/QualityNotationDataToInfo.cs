/*
 * Converts a quality notation record (pntqual) into a QualityNotationInfo by copying its code,
 * labels, active flag, display order and the creation and modification traces.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class QualityNotationDataToInfo : AbstractGenericMapper<pntqual, QualityNotationInfo>
{
    protected override QualityNotationInfo DoTransformation(pntqual source, IMappingContext context)
    {
        return new QualityNotationInfo()
        {
            Code = source.CODNOT_NQ,
            Label = source.LIBNOT_NQ,
            ShortLabel = source.LIBRED_NQ,
            ActiveData = source.ACTIVE_XX,
            Order = source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX
        };
    }
}
