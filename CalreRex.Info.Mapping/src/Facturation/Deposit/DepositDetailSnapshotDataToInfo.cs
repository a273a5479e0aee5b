/*
 * Builds a DepositDetailSnapshotInfo from a DepositDetail aggregate. The raw detail row supplies
 * the identifier, amount and edit flags. The press, billed and due thirds and the bank account are
 * turned into summary objects by DepositMappingHelper.
 */
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Facturation.Deposit;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Facturation.Deposit
{
    public class DepositDetailSnapshotDataToInfo : AbstractGenericMapper<DepositDetail, DepositDetailSnapshotInfo>
    {
        protected override DepositDetailSnapshotInfo DoTransformation(DepositDetail source, IMappingContext context)
        {
            // TYPTRF_RD is converted to ShortThirdType through EnumHelper.ToEnum, and MNTREM_RD is
            // cast to decimal. Documents is passed straight from the aggregate with no mapping.
            return new DepositDetailSnapshotInfo
            {
                Identifier = source.Detail.IDTRDE_RD,
                Press = DepositMappingHelper.CreateThirdAbstract(source.Press),
                ThirdBilled = DepositMappingHelper.CreateThirdAbstract(source.ThirdBilled),
                DueThird = DepositMappingHelper.CreateThirdAbstract(source.DueThird),
                ThirdType = EnumHelper.ToEnum<Info.Model.Entities.ShortThirdType>(source.Detail.TYPTRF_RD),
                BankAccount = DepositMappingHelper.CreateThirdBankAccountOverview(source.Account),
                Amount = (decimal)source.Detail.MNTREM_RD,
                NoticeEdited = source.Detail.AVIEDT_RD,
                LetterEdited = source.Detail.LETEDT_RD,
                ManuallyAdjusted = source.Detail.MODMAN_RD,
                Documents = source.Documents
            };
        }
    }
}
