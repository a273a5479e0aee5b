using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Enregistrement des messages de modification.
    /// </summary>
    public interface IModificationServices : IService
    {
        /// <summary>
        /// Enregistre le message de modification de tiers.
        /// </summary>
        /// <param name="model">Message à enregistrer.</param>
        /// <returns></returns>
        Task SetModifThird(ThirdModificationMessageModel model);

        /// <summary>
        /// Enregistre le type de délai de paiement pour validation.
        /// </summary>
        /// <param name="model">Message à enregistrer.</param>
        /// <returns></returns>
        Task SetModifContract(ContractModificationMessageModel model);
    }
}
