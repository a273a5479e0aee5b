/*
 * Writes a QualityCriterionInfo into a pcritqu row, taken from an UpdateMappingContext or new with
 * the code and a creation trace. The data type enum is stored as its description text. The nested
 * constraints are flattened into columns, and a null constraints object or profile falls back to
 * fixed defaults.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public class QualityCriterionInfoToData : AbstractGenericMapper<QualityCriterionInfo, pcritqu>
{
    protected override pcritqu DoTransformation(QualityCriterionInfo source, IMappingContext context)
    {
        pcritqu data;

        if (context is UpdateMappingContext<pcritqu> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new pcritqu()
            {
                CODCRQ_CQ = source.Code,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        data.LIBCRQ_CQ = MappingTools.HandleString(source.Label);
        data.LIBRED_CQ = MappingTools.HandleString(source.ShortLabel);
        // Read back by QualityCriterionDataToInfo through EnumHelper.ToEnum, so the stored text is
        // the enum description.
        data.TYPDON_CQ = EnumHelper.Description(source.DataType);
        // With no constraints object, lengths default to 0, bounds to empty text and the blocking
        // and follow-up flags to false.
        data.LONENT_CQ = source.Constraints?.NumericPartLength ?? 0;
        data.LONDEC_CQ = source.Constraints?.DecimalPartLength ?? 0;
        data.VALMIN_CQ = source.Constraints?.MinimumValue ?? string.Empty;
        data.VALMAX_CQ = source.Constraints?.MaximumValue ?? string.Empty;
        data.VALBLQ_CQ = source.Constraints?.BlockingControl ?? false;
        data.MCUOBL_CQ = source.Constraints?.MandatoryHarvestFollowUp ?? false;
        data.MCUSAI_CQ = source.IsInMobility;
        data.INICHG_CQ = source.InitWithFirstLoad;
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        // Unlike the other writers here, the modification trace comes from the info object through
        // MappingTools.HandleString, not from Utils.GetTrace.
        data.QMODIF_XX = MappingTools.HandleString(source.ModificationTrace);
        data.ORDTAB_XX = source.TabulationOrder;
        // A null profile is stored as empty text rather than null.
        data.PRFMCU_CQ = source.HarvestingProfil ?? string.Empty;

        return data;
    }
}
