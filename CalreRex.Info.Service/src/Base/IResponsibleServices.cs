using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Responsible persons, read only.
    /// </summary>
    public interface IResponsibleServices : IService
    {
        /// <summary>
        /// Renvoie la liste des responsables.
        /// </summary>
        /// <returns>Liste des responsables.</returns>
        Task<IList<ResponsibleInfo>> GetAll();

        /// <summary>
        /// Renvoie un responsable par son id.
        /// </summary>
        /// <param name="id">Valeur identifiant le responsable.</param>
        /// <returns>Responsable.</returns>
        Task<ResponsibleInfo> Get(string id);
    }
}
