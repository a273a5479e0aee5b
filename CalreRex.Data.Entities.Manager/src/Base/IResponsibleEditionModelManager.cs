using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Threading.Tasks;
using System.Collections.Generic;
namespace CalreRex.Data.Entities.Manager.Base
{
    /// <summary>
    /// Interface pour lire les modèles d'édition de bordereau <see cref="prspmbc"/>.
    /// </summary>
    public interface IResponsibleEditionModelManager : IManager<prspmbc, uint>
    {
        /// <summary>
        /// Obtient la liste des modèles d'édition pour le responsable.
        /// </summary>
        /// <param name="dal">La source des données.</param>
        /// <param name="responsible">Le code du responsable.</param>
        /// <returns>La liste des modèles d'édition pour le responsable.</returns>
        Task<IList<string>> GetModels(ILanteNiaDal dal, string responsible);
    }
}
