/*
 * Maps a prubcat rubric category row to a RubricCategoryInfo, copying its labels, behaviour flags,
 * edit options, header and footer mentions, DAP settings and trace columns.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Facturation
{
    /// <summary>
    /// Holds no state; it only overrides DoTransformation.
    /// </summary>
    public class RubricCategoryDataToInfo : AbstractGenericMapper<prubcat, RubricCategoryInfo>
    {
        /// <summary>
        /// Reads every column straight from source. NATOPE_RC becomes an OperationNatureKind
        /// through EnumHelper.ToEnum and ORDRES_XX is cast to long. All other values must already
        /// have the info property's type.
        /// </summary>
        protected override RubricCategoryInfo DoTransformation(prubcat source, IMappingContext context)
        {
            // Code holds CODCAR_RC, the same column RubricDataToInfo copies into
            // RubricInfo.Category, so the two info types share this value.
            return new RubricCategoryInfo
            {
                Code = source.CODCAR_RC,
                Label = source.LIBCAR_RC,
                ShortLabel = source.LIBRED_RC,
                IsDeduction = source.TYPRET_RC,
                IsBrokerage = source.TYPCOU_RC,
                SubjectToFixedAmountRefund = source.TVARBF_RC,
                VatSubjectMode = source.ASJTIE_RC,
                DetailByContract = source.DETCNT_RC,
                OperationNature = EnumHelper.ToEnum<OperationNatureKind>(source.NATOPE_RC),
                EditLabel = source.EDTLIB_RC,
                EditQuantityTotals = source.TOTQTE_RC,
                EditDeliveryQuantities = source.EDTQTE_RC,
                EditTotalDeliveryQuantities = source.EDTTOQ_RC,
                AverageUnitPriceCategory = source.PUMOCG_RC,
                GlobalAverageUnitPrice = source.PUMOGL_RC,
                ReferenceQuantity = source.QTEREF_RC,
                EditInAmendment = source.EDTAVT_RC,
                EditSubTotals = source.EDTSTO_RC,
                HeaderMention = source.MNTENT_RC,
                FootMention = source.MNTFIN_RC,
                DapHandling = source.DAPGST_RC,
                DapTotalQuantities = source.DAPTQT_RC,
                ActiveData = source.ACTIVE_XX,
                Order = (long)source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
            };
        }
    }
}
