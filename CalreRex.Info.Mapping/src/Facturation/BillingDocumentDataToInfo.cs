/*
 * Turns a BillingDocument aggregate into a flat BillingDocumentInfo. Header columns are copied one
 * to one. The invoiced and buyer thirds are always wrapped in new Third objects, and the press
 * third only when present. PDF presence is reduced to a flag plus a checksum. Invoice lines go
 * through a BillingDetailDataToInfo instance kept in a field, with the caller's mapping context,
 * while timelines are mapped inline.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation
{
    public class BillingDocumentDataToInfo : AbstractGenericMapper<BillingDocument, BillingDocumentInfo>
    {
        /// <summary>
        /// Mapper for invoice lines, created once in the constructor and reused for every line of
        /// every document this instance transforms.
        /// </summary>
        private IGenericMapper<InvoiceLine, BillingDetailInfo> ligneMapper;

        public BillingDocumentDataToInfo()
        {
            ligneMapper = new BillingDetailDataToInfo();
        }

        /// <summary>
        /// Reads source.Header, InvoicedThird, BuyerThird and DocumentType without null checks, so
        /// the source must carry all four. PressThird, PdfInformations, Lines and Timelines may be
        /// null.
        /// </summary>
        protected override BillingDocumentInfo DoTransformation(BillingDocument source, IMappingContext context)
        {
            // DateOnly values become a DateTime at 00:00 of the same day through
            // TimeOnly.MinValue. ChecksumPdf stays null when WithPdf is false.
            var result = new BillingDocumentInfo
            {
                Identifier = source.Header.IDTCAL_CE,
                Company = source.Header.CODSOC_SO,
                Year = source.Header.ANNEEV_XX,
                OrderNumber = source.Header.NUMORF_OF,
                BuySellType = source.Header.TYPEAV_CE,
                ThirdType = source.Header.TYPTIE_CE,
                Model = source.Header.CODMOD_MF,
                DocumentType = source.Header.CODCPT_CE,
                DocumentNumber = source.Header.NUMDOC_CE,
                BillingDate = source.Header.DATDOC_CE.ToDateTime(TimeOnly.MinValue),
                Label1 = source.Header.LIBEL1_CE,
                Label2 = source.Header.LIBEL2_CE,

                InvoicedThird = new Third { Code = source.InvoicedThird.ThirdCode, Name = source.InvoicedThird.ThirdName },
                Buyer = new Third { Code = source.BuyerThird.ThirdCode, Name = source.BuyerThird.ThirdName },
                WithPdf = source.PdfInformations != null,
                ChecksumPdf = source.PdfInformations?.Checksum,
                DocumentTypeLabel = source.DocumentType.LIBTYP_TC
            };

            if (source.PressThird != null)
            {
                result.Press = new Third { Code = source.PressThird.ThirdCode, Name = source.PressThird.ThirdName };
            }

            // A null Lines collection leaves Details unassigned, while an empty source list yields
            // an empty Details list.
            if (source.Lines != null)
            {
                result.Details = new List<BillingDetailInfo>();
                foreach (InvoiceLine ligne in source.Lines)
                {
                    // Lines are mapped in source order, each with the same context.
                    result.Details.Add(ligneMapper.Transform(ligne, context));
                }
            }

            // As with lines, a null Timelines collection leaves the info list unassigned.
            if (source.Timelines != null)
            {
                result.Timelines = new List<BillingDocumentTimelineInfo>();
                foreach (pcalech timeline in source.Timelines)
                {
                    // Uses the same column-to-property mapping as
                    // BillingDocumentTimelineDataToInfo. DocumentIdentifier comes from the
                    // timeline row itself, not from the header.
                    var element = new BillingDocumentTimelineInfo
                    {
                        Date = timeline.DATECH_CH.ToDateTime(TimeOnly.MinValue),
                        DutyFreeAmount_Liable = timeline.MHTASJ_CH,
                        DutyFreeAmount_NonLiableRefund = timeline.MHTARF_CH,
                        DutyFreeAmount_NonLiableNonRefund = timeline.MHTNRF_CH,
                        DutyFreeAmount_Suspended = timeline.MHTSUT_CH,
                        DeductionAmount = timeline.TOTRET_CH,
                        VatAmount = timeline.TOTTVA_CH,
                        AdvancePayment = timeline.ACOMPT_CH,
                        Label = timeline.LIBECH_CH,
                        DocumentIdentifier = timeline.IDTCAL_CE,
                    };
                    result.Timelines.Add(element);
                }
            }

            return result;
        }
    }
}
