/*
 * Maps one pcalech timeline row to a BillingDocumentTimelineInfo, copying the date, the amount
 * columns and the label.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation
{
    public class BillingDocumentTimelineDataToInfo : AbstractGenericMapper<pcalech, BillingDocumentTimelineInfo>
    {
        protected override BillingDocumentTimelineInfo DoTransformation(pcalech source, IMappingContext context)
        {
            // The due date, a DateOnly, becomes a DateTime at 00:00 of the same day. Amounts are
            // assigned without conversion, so their types must match between the row and the info.
            return new BillingDocumentTimelineInfo
            {
                DocumentIdentifier = source.IDTCAL_CE,
                Date = source.DATECH_CH.ToDateTime(TimeOnly.MinValue),
                DutyFreeAmount_Liable = source.MHTASJ_CH,
                DutyFreeAmount_Suspended = source.MHTSUT_CH,
                DutyFreeAmount_NonLiableRefund = source.MHTARF_CH,
                DutyFreeAmount_NonLiableNonRefund = source.MHTNRF_CH,
                VatAmount = source.TOTTVA_CH,
                DeductionAmount = source.TOTRET_CH,
                AdvancePayment = source.ACOMPT_CH,
                Label = source.LIBECH_CH
            };
        }
    }
}
