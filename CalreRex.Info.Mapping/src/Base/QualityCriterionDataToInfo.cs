/*
 * Builds a QualityCriterionInfo from a pcritqu row. The TYPDON_CQ text becomes a
 * QualityCriterionDataType through EnumHelper.ToEnum. The length, bound, blocking and follow-up
 * columns are grouped into a nested QualityCriterionConstraintInfo, and every other column is
 * copied directly. Values is left unset here.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public class QualityCriterionDataToInfo : AbstractGenericMapper<pcritqu, QualityCriterionInfo>
{
    protected override QualityCriterionInfo DoTransformation(pcritqu source, IMappingContext context)
    {
        return
            new QualityCriterionInfo()
            {
                Code = source.CODCRQ_CQ,
                Label = source.LIBCRQ_CQ,
                ShortLabel = source.LIBRED_CQ,
                DataType = EnumHelper.ToEnum<QualityCriterionDataType>(source.TYPDON_CQ),
                Constraints = new QualityCriterionConstraintInfo()
                {
                    NumericPartLength = source.LONENT_CQ,
                    DecimalPartLength = source.LONDEC_CQ,
                    MinimumValue = source.VALMIN_CQ,
                    MaximumValue = source.VALMAX_CQ,
                    BlockingControl = source.VALBLQ_CQ,
                    MandatoryHarvestFollowUp = source.MCUOBL_CQ,
                },
                IsInMobility = source.MCUSAI_CQ,
                InitWithFirstLoad = source.INICHG_CQ,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
                TabulationOrder = source.ORDTAB_XX,
                HarvestingProfil = source.PRFMCU_CQ,
            };
    }
}
