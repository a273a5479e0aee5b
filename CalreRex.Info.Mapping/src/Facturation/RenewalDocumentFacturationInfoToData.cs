/*
 * Builds a BillingDocument entity aggregate from a RenewalDocumentFacturationInfo, the reverse
 * direction of BillingDocumentDataToInfo. Header columns are filled from the info. Third codes are
 * written into the header and, when a third is present, into a ThirdDescription. Timelines are
 * rebuilt from their amount groups. Lines, PDF information and document type are not set on the
 * result.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;
using System;
using System.Collections.Generic;

namespace CalreRex.Info.Mapping.Facturation
{
    public class RenewalDocumentFacturationInfoToData : AbstractGenericMapper<RenewalDocumentFacturationInfo, BillingDocument>
    {
        protected override BillingDocument DoTransformation(RenewalDocumentFacturationInfo source, IMappingContext context)
        {
            // BillingDate is cut to its date with DateOnly.FromDateTime, so any time of day is
            // dropped. The ?. on each third writes a null code into the header when that third is
            // absent.
            var result = new BillingDocument
            {
                Header = new pcalent
                {
                    IDTCAL_CE = source.Identifier,
                    CODSOC_SO = source.Company,
                    ANNEEV_XX = source.Year,
                    NUMORF_OF = source.OrderNumber,
                    TYPEAV_CE = source.BuySellType,
                    TYPTIE_CE = source.ThirdType,
                    CODMOD_MF = source.Model,
                    CODCPT_CE = source.DocumentType,
                    NUMDOC_CE = source.DocumentNumber,
                    DATDOC_CE = DateOnly.FromDateTime(source.BillingDate),
                    LIBEL1_CE = source.Label1,
                    LIBEL2_CE = source.Label2,
                    TIEFAC_CE = source.InvoicedThird?.Code,
                    TIEACH_CE = source.Buyer?.Code,
                    TIEPRS_CE = source.Press?.Code
                }
            };

            // BuyerThird, InvoicedThird and PressThird are created only when the matching info
            // third is non-null, so the result may carry null descriptions.
            if (source.Buyer != null)
            {
                result.BuyerThird = new ThirdDescription
                {
                   ThirdCode = source.Buyer.Code,
                   ThirdName = source.Buyer.Name,
                };
            }

            if (source.InvoicedThird != null)
            {
                result.InvoicedThird = new ThirdDescription 
                { 
                    ThirdCode = source.InvoicedThird.Code,
                    ThirdName = source.InvoicedThird.Name, 
                };
            }

            if (source.Press != null)
            {
                result.PressThird = new ThirdDescription
                {
                    ThirdCode = source.Press.Code,
                    ThirdName = source.Press.Name,
                };
            }

            // A null Timelines collection leaves result.Timelines unset, while an empty list
            // yields an empty list.
            if (source.Timelines != null)
            {
                result.Timelines = new List<pcalech>();
                foreach (TimelineRenewalDetailInfo timeline in source.Timelines)
                {
                    // Each timeline must have a non-null Amounts. Only the date and six amounts
                    // are filled. The label, advance payment and document identifier columns keep
                    // whatever values a new pcalech starts with.
                    var element = new pcalech
                    {
                       DATECH_CH = DateOnly.FromDateTime(timeline.Date),
                       MHTASJ_CH = timeline.Amounts.DutyFreeAmount_Liable,
                       MHTARF_CH = timeline.Amounts.DutyFreeAmount_NonLiableRefund,
                       MHTNRF_CH= timeline.Amounts.DutyFreeAmount_NonLiableNonRefund,
                       MHTSUT_CH = timeline.Amounts.DutyFreeAmount_Suspended,
                       TOTRET_CH = timeline.Amounts.DeductionAmount,
                       TOTTVA_CH = timeline.Amounts.VatAmount
                    };
                    // Timelines are added in source order.
                    result.Timelines.Add(element);
                }
            }

            return result;
        }
    }
}
