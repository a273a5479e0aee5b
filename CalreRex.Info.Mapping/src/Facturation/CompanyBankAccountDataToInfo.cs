/*
 * Copies one pbnqsoc company bank account row into a CompanyBankAccountInfo. The bank coordinates
 * are grouped into a nested RibInfo, while the default flags, recipient, billing model,
 * ventilation and trace columns stay at the top level.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation
{
    /// <summary>
    /// Holds no state. No value is converted: each property receives the column as stored.
    /// </summary>
    public class CompanyBankAccountDataToInfo : AbstractGenericMapper<pbnqsoc, CompanyBankAccountInfo>
    {
        protected override CompanyBankAccountInfo DoTransformation(pbnqsoc source, IMappingContext context)
        {
            // CPTSOC_BQ is written twice, as the account's Counter and as the RibInfo's Counter.
            // The three IBAN parts are copied in full. The masked display form comes from
            // PaymentMappingHelper.DisplayIban, which has a pbnqsoc overload.
            return new CompanyBankAccountInfo
            {
                Counter = source.CPTSOC_BQ,
                Company = source.CODSOC_SO,
                Description = source.LIBELL_BQ,
                Rib = new RibInfo
                {
                    Counter = source.CPTSOC_BQ,
                    Bank = source.CODBNQ_BQ,
                    Domiciliation1 = source.DOMIC1_BQ,
                    Domiciliation2 = source.DOMIC2_BQ,
                    BankCode = source.CBANQU_BQ,
                    Guichet = source.CGUICH_BQ,
                    AccountNumber = source.NUMCPT_BQ,
                    Key = source.CLERIB_BQ,
                    Iban1 = source.IBAN01_BQ,
                    Iban2 = source.IBAN02_BQ,
                    Iban3 = source.IBAN03_BQ,
                    BankTransferNumber = source.EMTVIR_BQ,
                    LcrNumber = source.EMTLCR_BQ,
                    BankDirectDebitNumber = source.EMTPRE_BQ,
                    CreditorIdentifier = source.IDCREA_BQ
                },
                IsCompanyDefault = source.DEFSOC_BQ,
                Recipient = source.CODTIE_TI,
                BillingModel = source.CODMOD_MF,
                RibVentilation = source.CODVNT_VR,
                IsDefaultForData = source.DEFTIE_BQ,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
        }
    }
}
