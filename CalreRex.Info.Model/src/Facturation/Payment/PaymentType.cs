/*
 * Lists payment methods, each with a three-letter EnumMember code and the named
 * StringEnumConverter. There is no None member, so value 0, and therefore default(PaymentType), is
 * Check.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Facturation.Payment
{
  [JsonConverter(typeof(StringEnumConverter<PaymentType>))]
    public enum PaymentType
    {
        [EnumMember(Value = "CHQ")]
        Check,
        [EnumMember(Value = "CHR")]
        CheckToReceive,
        [EnumMember(Value = "TRT")]
        BankDraft,
        [EnumMember(Value = "BOR")]
        PromissoryNote,
        [EnumMember(Value = "LCR")]
        Lcr,
        [EnumMember(Value = "VIR")]
        BankTransfer,
        /// <summary>
        /// PRE is also the code for Press in ThirdType, so the code alone does not say which enum
        /// it belongs to.
        /// </summary>
        [EnumMember(Value = "PRE")]
        BankDirectDebit,
        [EnumMember(Value = "CBQ")]
        CreditCard,
        [EnumMember(Value = "ESP")]
        Cash,
        [EnumMember(Value = "ACH")]
        BuyerDirectPayment,
        [EnumMember(Value = "COU")]
        BrokerDirectPayment
    }
}
