/*
 * Maps a pmodreg payment method row to a PaymentMethodInfo, with its labels, edit and transfer
 * flags, report code, activity, ordering and creation/modification traces.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Facturation.Payment;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Facturation.Payment
{
    public class PaymentMethodDataToInfo : AbstractGenericMapper<pmodreg, PaymentMethodInfo>
    {
        /// <summary>
        /// No null check is made on source, so a null row fails on the first member read.
        /// </summary>
        protected override PaymentMethodInfo DoTransformation(pmodreg source, IMappingContext context)
        {
            // TYPMRG_MR is the only enum conversion, to PaymentType through EnumHelper.ToEnum.
            // ORDRES_XX is cast to long, and CODMOP_MF is kept as a raw code in
            // EInvoicePaymentMode.
            return new PaymentMethodInfo()
            {
                Code = source.CODMRG_MR,
                Label = source.LIBMRG_MR,
                ShortLabel = source.LIBRED_MR,
                DueDateNoticeLabel = source.LIBECH_MR,
                PaymentType = EnumHelper.ToEnum<PaymentType>(source.TYPMRG_MR),
                EInvoicePaymentMode = source.CODMOP_MF,
                EffectType = source.TYPEFF_MR,
                EditAccount = source.EDTRIB_MR,
                EditCompanyAccount = source.EDTRSO_MR,
                LetterEditing = source.EDTLET_MR,
                AccountingTransfer = source.TRFECR_MR,
                Report = source.CODETA_EE,
                CompensationHandling = source.GSTCMP_MR,
                ActiveData = source.ACTIVE_XX,
                Order = (long)source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
        }
    }
}
