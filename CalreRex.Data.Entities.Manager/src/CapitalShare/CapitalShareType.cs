using System.Runtime.Serialization;

namespace CalreRex.Data.Entities.Manager.CapitalShare
{
    /// <summary>
    /// Type de facturation
    /// </summary>
    public enum CapitalShareType
    {
        /// <summary>
        /// Par quote-part
        /// </summary>
        [EnumMember(Value = "Partage")]
        Share = 0,
        /// <summary>
        /// Idem à un prix :
        /// ex 1000€ = 100%
        /// ex: 3000€ = +200% par rapport à 100% avec le partage, avec 1000€ pour les 100 premiers kilos, et le +200% soit 2000€ pour entre 1 kg et 100 kils
        /// </summary>
        [EnumMember(Value = "Montant")]
        Amount = 1
    }
}
