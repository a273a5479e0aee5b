using CalreRex.Info.Model.Facturation;
using Id.Service.Base;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Facturation
{
    /// <summary>
    /// Gestion des documents de reconduction de contrats.
    /// </summary>
    public interface IRenewalTimelineDocumentServices : IService
    {
        /// <summary>
        /// Demande la génération de documents de facturation des reconductions de contrats.
        /// </summary>
        /// <param name="model">Options de création.</param>
        /// <returns></returns>
        Task CreateRenewals(CreateRenewalsModel model);
    }
}
