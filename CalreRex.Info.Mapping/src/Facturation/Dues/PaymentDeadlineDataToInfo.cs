/*
 * Maps a pechrem payment deadline row to a PaymentDeadlineInfo. Three raw codes become enums
 * through EnumHelper.ToEnum and the net amount is cast to decimal. The billed, due, buyer and
 * press thirds stay as plain codes, not objects.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Facturation.Dues;
using Id.Common.Mapping;
using Id.Common.Tools;
using System;

namespace CalreRex.Info.Mapping.Facturation.Dues
{
    public class PaymentDeadlineDataToInfo : AbstractGenericMapper<pechrem, PaymentDeadlineInfo>
    {
        /// <summary>
        /// Every value is read from the row itself; no related entity is looked up here.
        /// </summary>
        protected override PaymentDeadlineInfo DoTransformation(pechrem source, IMappingContext context)
        {
            // DueDateNotice receives IDTRDE_RD, the same column that
            // DepositDetailSnapshotDataToInfo exposes as a deposit detail's Identifier.
            return new PaymentDeadlineInfo
            {
                Identifier = source.IDTECR_ER,
                Company = source.CODSOC_SO,
                Type = EnumHelper.ToEnum<PaymentDeadlineType>(source.TYPECH_ER),
                ThirdType = EnumHelper.ToEnum<Info.Model.Entities.ShortThirdType>(source.TYPTIE_ER),
                PsType = EnumHelper.ToEnum<PurchaseSaleType>(source.TYPEAV_ER),
                DueDate = source.DATECH_ER,
                CompanyAccount = source.CPTSOC_BQ,
                Ventilation = source.CODVNT_VR,
                ThirdBilled = source.TIEFAC_ER,
                DueThird = source.TIEECH_ER,
                Buyer = source.TIEACH_ER,
                Press = source.TIEPRS_ER,
                PaymentMethod = source.CODMRG_MR,
                Account = source.CPTTIE_BQ,
                NetAmount = (decimal)source.MNTNET_ER,
                AlreadyPayed = source.ECHRGL_ER,
                DueDateNotice = source.IDTRDE_RD
            };
        }
    }
}
