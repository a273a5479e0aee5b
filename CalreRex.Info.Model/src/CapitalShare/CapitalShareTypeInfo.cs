using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.CapitalShare
{
    /// <summary>
    /// Ce type permet de fixer le mode de valorisation des capiatux de type Part
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<CapitalShareTypeInfo>))]
    public enum CapitalShareTypeInfo
    {
        /// <summary>
        /// The codes "Part" and "Montant" are the stored values; renaming a member is harmless, but
        /// changing a code breaks data already saved.
        /// </summary>
        [EnumMember(Value = "Part")] Share,
        [EnumMember(Value = "Montant")] Amount
    }

}
